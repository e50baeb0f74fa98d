/// <summary>
/// 商店配置vo
/// </summary>
public class ShopVO : BaseVO
{
    /** 货架编号  */
    public int id;
    /** 购买货架1、飞机 2、装备3宠物  */
    public int shopType;

    /** icon */
    public string icon = string.Empty;

    /** 图片预览 */
    public string preview = string.Empty;

    /** 商品道具ID */
    public string shopItem = string.Empty;

    /** 消耗quality1^cost1 */
    public string cost1 = string.Empty;
    /** 消耗quality2^cost2 */
    public string cost2 = string.Empty;

    /// <summary>
    /// PrimeryKey reads and writes id, the value BaseVO.CompareTo sorts shop entries by.
    /// </summary>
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

    /// <summary>
    /// Only id and shopType are parsed as numbers; icon, preview, shopItem, cost1 and cost2 are
    /// kept as raw attribute strings with no splitting here, and are empty when an attribute is
    /// missing.
    /// </summary>
    public override void fromXML(XML x)
    {
        this.id = x.getInt("id");
        this.shopType = x.getInt("shopType");
        this.icon = x.getString("icon");
        this.preview = x.getString("preview");
        this.shopItem = x.getString("shopItem");
        this.cost1 = x.getString("cost1");
        this.cost2 = x.getString("cost2");
    }
}
