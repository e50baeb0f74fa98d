/*
 * A 700 by 300 titled game window that draws a fixed label with the default GUI skin on every
 * OnGUI pass.
 */
using Client.Game.Handler;
using UnityEngine;

public class TestWindow2 : GameWindow
{
    protected override void Start()
    {
        base.Start();
    }
    protected override void Awake()
    {
        Resize(700, 300);
        titlePath = "texture/title";
        base.Awake();
    }

    protected override void OnGUI()
    {
        base.OnGUI();
        GUI.skin = null;
        GUI.Label(new Rect(500, 100, 100, 20), "这是Testwindow2");
    }
}
