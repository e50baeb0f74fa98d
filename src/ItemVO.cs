/// <summary>
/// Config record for an item, keyed and sorted by id, with every field read by fromXML from the
/// attribute of the same name. Missing integers and bools read as 0 and false, and the string
/// fields stay empty because XML.getString returns an empty string for an absent attribute.
/// storePage and buyable are true for any integer attribute above zero, and cost1 and cost2 are
/// kept as raw strings with no parsing.
/// </summary>
public class ItemVO : BaseVO
{
    /** 顺序以下面为准 */
    public int id;
    public int type;
    public int subType;
    public string name = string.Empty;
    public int quality;
    public string des = string.Empty;
    public string icon = string.Empty;
    public string itemDrop = string.Empty;
    public int costTime;
    public int avatarId;
    public int skillId;
    public bool storePage;
    public bool buyable;
    public string cost1 = string.Empty;
    public string cost2 = string.Empty;


    public override int PrimeryKey
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    public override void fromXML(XML x)
    {
        this.id = x.getInt("id");
        this.type = x.getInt("type");
        this.subType = x.getInt("subType");
        this.name = x.getString("name");
        this.quality = x.getInt("quality");
        this.des = x.getString("des");
        this.icon = x.getString("icon");
        this.itemDrop = x.getString("itemDrop");
        this.costTime = x.getInt("costTime");
        this.avatarId = x.getInt("avatarId");
        this.skillId = x.getInt("skillId");
        this.storePage = x.getBool("storePage");
        this.buyable = x.getBool("buyable");
        this.cost1 = x.getString("cost1");
        this.cost2 = x.getString("cost2");
    }
}
