/// <summary>
/// 连杀广播对象
/// </summary>
public class KillRadioVo : BaseVO
{
    /** id */
    public uint id;

    /** 1:击杀X名其他玩家,2:个人等级达到X级*/
    public uint type;

    /** 图标 */
    public string icon;

    /** type==1:表示击杀X名玩家;type==2:表示等级X级  */
    public uint conditionParam;

    /** 连杀时间 */
    public int killTime;

    /** 优先级 */
    public int order;

    /** 语音地址 */
    public string soundUrl;

    /** 语音信息 */
    public string desc;

    /// <summary>
    /// PrimeryKey converts between the uint id and the int key that BaseVO.CompareTo sorts on.
    /// </summary>
    public override int PrimeryKey
    {
        get
        {
            return (int)id;
        }
        set
        {
            id = (uint)value;
        }
    }

    /// <summary>
    /// Integer attributes are read as int and then cast to uint; desc comes from the radioWord
    /// attribute, translated through Lang.inst.trans, not from an attribute named desc.
    /// </summary>
    public override void fromXML(XML x)
    {
        this.id = (uint)x.getInt("id");
        this.type = (uint)x.getInt("type");
        this.icon = x.getString("icon");
        this.conditionParam = (uint)x.getInt("conditionParam");
        this.killTime = x.getInt("killTime");
        this.order = x.getInt("order");
        this.soundUrl = x.getString("soundUrl");
        this.desc = Lang.inst.trans(x.getString("radioWord"));
    }
}
