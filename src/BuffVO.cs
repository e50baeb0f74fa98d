/// <summary>
/// Config record for one buff, keyed and sorted by buffID: fromXML reads the buffId, buffType and
/// param attributes, and passes the buff attribute through Lang.inst.trans before storing it.
/// </summary>
public class BuffVO : BaseVO
{
    /** buff的id */
    public int buffID;
    /** buff类型 */
    public int buffType;
    /** 参数 */
    public float param;
    /** 描述 */
    public string buff;

    public override int PrimeryKey
    {
        get
        {
            return buffID;
        }
        set
        {
            buffID = value;
        }
    }

    public override void fromXML(XML x)
    {
        this.buffID = x.getInt("buffId");
        this.buffType = x.getInt("buffType");
        this.param = x.getFloat("param");
        this.buff = Lang.inst.trans(x.getString("buff"));
    }
}
