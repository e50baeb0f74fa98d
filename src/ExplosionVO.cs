/// <summary>
/// Config record for an explosion, keyed and sorted by id. fromXML reads delay and duration as
/// integers and repelForce as a float, and isBeatFirend through XML.getBool, so any attribute value
/// above zero sets it true and a missing one leaves it false.
/// </summary>
public class ExplosionVO : BaseVO
{
    /** 爆炸对象Id */
    public int id;
    /** 爆炸延迟时间 ms  */
    public int explosionDelay;
    /** 爆炸持续时间 ms  */
    public int explosionDuration;
    /** 爆炸的推力(范围0-1)  */
    public float repelForce;
    /** 是否会炸到友军(0,1) */
    public bool isBeatFirend;
    /** 使用特效资源  */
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
        this.explosionDelay = x.getInt("explosionDelay");
        this.explosionDuration = x.getInt("explosionDuration");
        this.repelForce = x.getFloat("repelForce");
        this.isBeatFirend = x.getBool("isBeatFirend");
        this.assetName = x.getString("assetName");
    }
}
