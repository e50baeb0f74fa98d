using UnityEngine;

/// <summary>
/// Camera shake; BattleIndex only declares a field of this type.
/// </summary>
public class ShakeEffect : MonoBehaviour
{
}
