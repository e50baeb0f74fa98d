/// <summary>
/// Bomb (RandomItemID.BOMB).
/// </summary>
public class BombItem : SceneItem
{
}
