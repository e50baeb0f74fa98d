/// <summary>
/// Scene item kinds by PRO_Physics.Cfgid. Boxes (930010-930018) and skills (920010-920020) are
/// ranges tested in GameManager.UpdateItem.
/// </summary>
public enum RandomItemID : uint
{
    FEI_ZEI_MIN = 900001,
    FEI_ZEI_MAX = 900010,
    BOMB = 910000,
    BOMB2 = 910001,
    DEATH_EXP = 910002,
}
