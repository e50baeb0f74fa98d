/*
 * Static z-depth values for scene layers, with helpers that turn an x, y pair into a Vector3 at
 * that layer's depth. BattlePlayer.GetPos places players through ResetPlayerLayer.
 */
using UnityEngine;

public class GameLayer {

    /// <summary>
    /// These are public static and not readonly, so changing one moves every object placed with its
    /// helper afterward.
    /// </summary>
    public static int MAX_LAYER = 100;
    public static int FAR_LAYER = 99;
    public static int MID_LAYER = 98;
    public static int MID2_LAYER = 97;
    /// <summary>
    /// Has no initializer, so it holds 0 until it is assigned.
    /// </summary>
    public static int PLAYER_LAYER;
    /// <summary>
    /// The only fractional depth: items sit at z 0.1.
    /// </summary>
    public static float ITEM_LAYER = 0.1f;
    public static int PRE_LAYER = -2;
    public static int MIN_LAYER = -100;

    public static Vector3 ResetFarLayer(float x, float y)
    {
        return new Vector3(x, y, FAR_LAYER);
    }
    public static Vector3 ResetMidLayer(float x, float y)
    {
        return new Vector3(x, y, MID_LAYER);
    }
    public static Vector3 ResetMid2Layer(float x, float y)
    {
        return new Vector3(x, y, MID2_LAYER);
    }
    public static Vector3 ResetPlayerLayer(float x, float y)
    {
        return new Vector3(x, y, PLAYER_LAYER);
    }
    public static Vector3 ResetItemLayer(float x, float y)
    {
        return new Vector3(x, y, ITEM_LAYER);
    }
    public static Vector3 ResetPreLayer(float x, float y)
    {
        return new Vector3(x, y, PRE_LAYER);
    }
    public static Vector3 ResetMaxLayer(float x, float y)
    {
        return new Vector3(x, y, MAX_LAYER);
    }
    public static Vector3 ResetMinLayer(float x, float y)
    {
        return new Vector3(x, y, MIN_LAYER);
    }
}
