/// <summary>
/// Config record keyed and sorted by id: fromXML fills an integer type, a float param and assetName
/// from element attributes, reading missing numbers as zero and a missing name as an empty string.
/// </summary>
public class FoodVO : BaseVO
{
    public int id;
    /** 1为回复hp */
    public int type;
    /** 参数 */
    public float param;

    /** 道具掉落物资源名 */
    public string assetName;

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
        this.param = x.getFloat("param");
        this.assetName = x.getString("assetName");
    }
}
