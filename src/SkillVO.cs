/*
 * Config record for a skill, keyed and sorted by id. fromXML reads the scalar fields with
 * XML.getInt, getFloat and getString, and each list field (damage, maxSpeed and the five weapon
 * lists) with getArray, which splits the attribute on '^' into floats, so "10^20^30" becomes three
 * entries and a missing attribute an empty list. The list fields start null and only fromXML sets
 * them; missing integers such as weaponId read as zero.
 */
using System.Collections.Generic;

public class SkillVO : BaseVO
{
    public int id;
    /** 技能类型  1大招 */
    public int type;
    /** 技能名称 */
    public string name;
    /** 技能描述 */
    public string des;
    /** 图标 */
    public string icon;
    public int weaponId;
    public List<float> damage;
    public int maxHp;
    public int energyCost;
    public int energyRecover;
    public int maxEnergy;
    public float mass;
    public List<float> maxSpeed;
    public List<float> weaponNum;
    public List<float> weaponCd;
    public List<float> weaponSpeed;
    public List<float> weaponLife;
    public List<float> weaponRange;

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
        this.name = x.getString("name");
        this.des = x.getString("des");
        this.icon = x.getString("icon");
        this.weaponId = x.getInt("weaponId");
        this.maxHp = x.getInt("maxHp");
        this.energyCost = x.getInt("energyCost");
        this.energyRecover = x.getInt("energyRecover");
        this.maxEnergy = x.getInt("maxEnergy");
        this.mass = x.getFloat("mass");
        this.damage = x.getArray("damage");
        this.maxSpeed = x.getArray("maxSpeed");
        this.weaponNum = x.getArray("weaponNum");
        this.weaponCd = x.getArray("weaponCd");
        this.weaponSpeed = x.getArray("weaponSpeed");
        this.weaponLife = x.getArray("weaponLife");
        this.weaponRange = x.getArray("weaponRange");
    }
}
