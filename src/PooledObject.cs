/*
 * Tags a GameObject with its pool and prefab name; RecycleObject only stacks objects whose pool is
 * itself.
 */
using UnityEngine;

public class PooledObject : MonoBehaviour
{
    public SimpleObjectPool pool;
    public string prefabName;
}
