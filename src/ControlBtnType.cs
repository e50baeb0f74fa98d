/// <summary>
/// States of a control button (CustomButton.Type).
/// </summary>
public enum ControlBtnType
{
    NOT_OPEN,
    CD,
    DISABLE,
    OPEN,
    NONE,
}
