/*
 * A 700 by 500 game window placed on WindowLayer with a texture title, configured before
 * base.Awake.
 */
using Client.Game.Handler;
using UnityEngine;

public class TestWindow : GameWindow
{
    protected override void Start()
    {
        base.Start();
    }    
    protected override void Awake()
    {
        Resize(700, 500);
        parentPath = "WindowLayer";
        titlePath = "texture/title";
        base.Awake();
    }
}
