/*
 * Per-level config record keyed by level, so sorting a list of these orders it by level. fromXML
 * reads the experience requirement and stat values, and parses maxSpeed and damage from
 * '^'-separated attributes into new lists, which are empty rather than null when an attribute is
 * missing.
 */
using System.Collections.Generic;

public class LevelVO : BaseVO
{
    /** 等级 key */
    public int level;
    /** 等级要求经验 */
    public int exp;
    public int maxHp;
    public int energyCost;
    public int energyRecover;
    public int maxEnergy;
    public float mass;
    public List<float> maxSpeed;
    public List<float> damage;

    public override int PrimeryKey
    {
        get
        {
            return level;
        }
        set
        {
            level = value;
        }
    }

    public override void fromXML(XML x)
    {
        this.level = x.getInt("level");
        this.exp = x.getInt("exp");
        this.maxHp = x.getInt("maxHp");
        this.energyCost = x.getInt("energyCost");
        this.energyRecover = x.getInt("energyRecover");
        this.maxEnergy = x.getInt("maxEnergy");
        this.mass = x.getFloat("mass");
        this.maxSpeed = x.getArray("maxSpeed");
        this.damage = x.getArray("damage");
    }
}
