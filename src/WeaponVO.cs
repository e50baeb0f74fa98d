/*
 * Weapon config plus live state for one weapon. fromXML reads the base stats, copies them into the
 * current stats, fills the ammunition and picks an ammunition refill delay of 3000 ms for type 1
 * and 60000 ms otherwise. The shot and refill cooldowns are millisecond countdowns raised by
 * addShotCD and addRecoverCD and lowered by minusShotCD and minusRecoverCD, which read
 * Time.deltaTime and so track frame time only when called once per frame; the refill countdown
 * restocks ammunition on reaching zero.
 */
using UnityEngine;

public class WeaponVO : BaseVO
{
    public int id;
    /** 武器类型 1为mgun 2为shotgun */
    public int type;
    /** 武器爆炸对象 */
    public int explosionId;
    /** 武器原始伤害 */
    public int damageBase;
    /** 武器单发原始冷却时间 ms */
    public int weaponCdBase;
    /** 武器原始射速 */
    public float weaponSpeedBase;
    /** 武器原始的弹道力系数（buff受玩家自身质量影响） */
    public float weaponForceBase;
    /** 武器原始射程（出膛有效距离  单位：m） */
    public float weaponRangeBase;
    /** 原始子弹质量 */
    public float massBase;
    /** 武器原始生命（单发武器是子弹存活时间 单位ms） */
    public int weaponLifeBase;
    /** 可携带弹药总数 */
    public int weaponNumBase;
    /** 子弹是否受重力影响 */
    public bool isGravity;
    /** 子弹是否碰撞到地图 */
    public bool isCollideMap;
    /** 使用资源 */
    public string assetName;
    /** 使用激光弹丸资源 */
    public string bulletAssetName;
    /** 激光弹丸炮口资源 */
    public string bulletShotAssetName;

    /** 可装备数量 */
    public int weapons;
    /** 伤害 */
    public int damage;
    /** 弹药总数 */
    public int weaponNum;
    /** 当前弹药 */
    public int weaponNumRemain;
    /** 武器单发cd时间 */
    public int weaponCd;
    /** 射速 */
    public float weaponSpeed;
    /** 生命周期 */
    public int weaponLife;
    /** 射程(单位：格子) */
    public float weaponRange;

    /** 单位弹药补充cd时间 */
    private int recoverCd;

    /** 单发武器射击cd时间，ms(当 wapon.type==1时有效) */
    private float weaponCdTime = 0;

    /** 补充弹药CD计时器 ms */
    private float recoverRemainTime = 0;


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
        this.explosionId = x.getInt("explosionId");
        this.damageBase = x.getInt("damageBase");
        this.weaponCdBase = x.getInt("weaponCdBase");
        this.weaponSpeedBase = x.getFloat("weaponSpeedBase");
        this.weaponForceBase = x.getFloat("weaponForceBase");
        this.weaponRangeBase = x.getFloat("weaponRangeBase");
        this.massBase = x.getFloat("massBase");
        this.weaponLifeBase = x.getInt("weaponLifeBase");
        this.weaponNumBase = x.getInt("weaponNumBase");
        this.isGravity = x.getBool("isGravity");
        this.isCollideMap = x.getBool("isCollideMap");
        this.assetName = x.getString("assetName");
        this.bulletAssetName = x.getString("bulletAssetName");
        this.bulletShotAssetName = x.getString("bulletShotAssetName");

        this.weapons = x.getInt("weapons");

        // Current stats start equal to their base values and ammunition starts full; the base
        // fields keep the configured numbers.
        this.damage = damageBase;
        this.weaponNum = weaponNumBase;
        this.weaponNumRemain = weaponNum;
        this.weaponCd = weaponCdBase;
        this.weaponSpeed = weaponSpeedBase;
        this.weaponLife = weaponLifeBase;
        this.weaponRange = weaponRangeBase;

        if (type == 1)
        {
            recoverCd = 3000;
        }
        else
        {
            recoverCd = 60000;
        }
    }

    #region 射击cd

    /// <summary>
    /// 单发武器添加cd
    /// </summary>
    public void addShotCD()
    {
        // Adds rather than sets, so calls before the countdown ends stack: weaponCd 200 added
        // twice gives 400 ms.
        weaponCdTime += weaponCd;
    }

    /// <summary>
    /// 单发武器减去cd
    /// </summary>
    public void minusShotCD()
    {
        if (weaponCdTime > 0)
        {
            // Counts down by the frame time in milliseconds and clamps at 0, so inShotCd turns
            // false on the frame the countdown runs out.
            weaponCdTime -= Time.deltaTime * 1000;
            weaponCdTime = Mathf.Max(0, weaponCdTime);
        }
    }

    #endregion

    #region 补充弹药cd

    /// <summary>
    /// 添加补充弹药cd
    /// </summary>
    public void addRecoverCD()
    {
        // Also adds, so two calls on a weapon of type other than 1 give one 120000 ms countdown
        // that still ends in a single refill.
        recoverRemainTime += recoverCd;
    }

    /// <summary>
    /// 减去补充弹药cd
    /// </summary>
    public void minusRecoverCD()
    {
        if (recoverRemainTime > 0)
        {
            recoverRemainTime -= Time.deltaTime * 1000;
            recoverRemainTime = Mathf.Max(0, recoverRemainTime);

            // The refill runs only on the frame that brings the countdown to exactly 0, since the
            // clamp gives 0 and later calls skip the block; type 1 refills to weaponNum, any other
            // type gains one round.
            if (recoverRemainTime == 0)
            {
                if (type == 1)
                {
                    maxBullet();
                }
                else
                {
                    addBullet(1);
                }
            }
        }
    }

    #endregion

    #region 属性

    /// <summary>
    /// 单发武器是否处于射击cd
    /// </summary>
    public bool inShotCd
    {
        get { return weaponCdTime > 0; }
    }

    /// <summary>
    /// 是否处于补充弹药cd
    /// </summary>
    public bool inRecoverCd
    {
        get { return recoverRemainTime > 0; }
    }

    #endregion

    #region 弹药

    /// <summary>
    /// 增减弹药
    /// </summary>
    /// <param name="bulletNum"></param>
    public void addBullet(int bulletNum)
    {
        // Negative counts spend ammunition; the result is clamped to 0 through weaponNum, so with
        // weaponNum 30 and 28 left, adding 5 gives 30 and adding -40 gives 0.
        weaponNumRemain += bulletNum;
        weaponNumRemain = Mathf.Max(0, weaponNumRemain);
        weaponNumRemain = Mathf.Min(weaponNum, weaponNumRemain);
    }

    /// <summary>
    /// 弹药补满
    /// </summary>
    public void maxBullet()
    {
        weaponNumRemain = weaponNum;
    }

    /// <summary>
    /// mgun是否有弹药或者raygun 没使用过技能
    /// </summary>
    public bool hasBullet
    {
        // A weapon with weaponNum 0 always reports ammunition, and isBulletMax is then always true
        // as well.
        get { return weaponNumRemain > 0 || weaponNum == 0; }
    }
    /// <summary>
    /// mgun弹药是否已补满
    /// </summary>
    public bool isBulletMax
    {
        get { return weaponNumRemain >= weaponNum; }
    }
    #endregion
}
