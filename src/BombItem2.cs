/// <summary>
/// Second bomb kind (RandomItemID.BOMB2).
/// </summary>
public class BombItem2 : SceneItem
{
}
