/// <summary>
/// Maps an integer error key to a description: fromXML reads key and translates the value attribute
/// through Lang.inst.trans; PrimeryKey is key.
/// </summary>
public class ErrorCodeVO : BaseVO
{
    /** 错误码 key */
    public int key;
    /** 错误码 描述 */
    public string desc;

    public override int PrimeryKey
    {
        get
        {
            return key;
        }
        set
        {
            key = value;
        }
    }

    public override void fromXML(XML x)
    {
        this.key = x.getInt("key");
        this.desc = Lang.inst.trans(x.getString("value"));
    }
}
