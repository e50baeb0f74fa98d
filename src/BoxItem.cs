/// <summary>
/// Box (cfgid 930010-930018).
/// </summary>
public class BoxItem : SceneItem
{
}
