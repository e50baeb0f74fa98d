using UnityEngine;

/// <summary>
/// A window drawn with IMGUI: a frame of the size given to Resize, centred on the screen, with the
/// title texture loaded from titlePath at its top.
/// </summary>
public class GameWindow : BaseWindow
{
    protected string titlePath;
    private Rect rect;
    private Texture2D title;

    protected void Resize(int width, int height)
    {
        rect = new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height);
    }

    protected override void Awake()
    {
        base.Awake();
        title = Resources.Load<Texture2D>(titlePath);
    }

    protected override void OnGUI()
    {
        GUI.Box(rect, string.Empty);
        if (title)
        {
            GUI.DrawTexture(new Rect(rect.x, rect.y, rect.width, title.height), title);
        }
    }
}
