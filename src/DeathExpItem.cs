using UIComponent;

/// <summary>
/// The balloon a dead player leaves (RandomItemID.DEATH_EXP), in the dead player's team skin.
/// PlayTeam comes before ReadyShow, so the team is applied again once the object exists.
/// </summary>
public class DeathExpItem : SceneItem
{
    uint team;

    public void PlayTeam(uint team)
    {
        this.team = team;
        UpdateBallType();
    }

    public override void Create()
    {
        base.Create();
        UpdateBallType();
    }

    void UpdateBallType()
    {
        if (renderItem)
        {
            BallReplace replaceBall = renderItem.GetComponent<BallReplace>();
            if (replaceBall)
            {
                replaceBall.UpdateBallType(team);
            }
        }
    }
}
