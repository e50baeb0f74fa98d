using UnityEngine;

/// <summary>
/// Marker on DragonBones objects; removed before the object goes back to the pool.
/// </summary>
public class DBAnimaOpt : MonoBehaviour
{
}
