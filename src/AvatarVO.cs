/*
 * Holds one avatar config row that fromXML fills from the attributes of an XML element, with
 * PrimeryKey mapped to id so BaseVO.CompareTo sorts avatars by id. moveForce, maxSpeed and skills
 * are parsed from '^'-separated attributes by XML.getArray, which builds a new list each call, so
 * fromXML replaces the initial lists and a missing attribute leaves an empty list rather than
 * null. Missing numbers read as zero and missing asset names as empty strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvatarVO : BaseVO
{
    public int id;
    public int maxHp;
    public int energyCost;
    public int energyRecover;
    public int maxEnergy;
    public float mass;
    public float drag;
    public List<float> moveForce = new List<float>();
    public List<float> maxSpeed = new List<float>();
    public List<float> skills = new List<float>();
    public string assetName = string.Empty;
    public string wingAssetName = string.Empty;
    public string footFireAssetName = string.Empty;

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
        this.maxHp = x.getInt("maxHp");
        this.energyCost = x.getInt("energyCost");
        this.energyRecover = x.getInt("energyRecover");
        this.maxEnergy = x.getInt("maxEnergy");
        this.moveForce = x.getArray("moveForce");
        this.maxSpeed = x.getArray("maxSpeed");
        this.mass = x.getFloat("mass");
        this.drag = x.getFloat("drag");
        this.skills = x.getArray("skills");
        this.assetName = x.getString("assetName");
        this.footFireAssetName = x.getString("footFireAssetName");
        this.wingAssetName = x.getString("wingAssetName");
    }
}
