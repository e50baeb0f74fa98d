using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Generic object pool. 
/// Inactive pool instances are stored in a Stack.Use TryGetObject() and RecycleObject to spawn and unload instances. 
/// </summary>
public class SimpleObjectPool : MonoBehaviour
{

    private static SimpleObjectPool _instance = null;

    /// <summary>
    /// Returns the cached pool, else the first one found in the scene, else a new GameObject with
    /// the component added.
    /// </summary>
    public static SimpleObjectPool Instance
    {
        get
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = FindObjectOfType<SimpleObjectPool>();
            if (_instance != null)
            {
                return _instance;
            }

            GameObject tmpGO = new GameObject("SimpleObjectPool");
            tmpGO.transform.localPosition = Vector3.zero;
            tmpGO.transform.localRotation = Quaternion.identity;
            tmpGO.transform.localScale = Vector3.one;
            _instance = tmpGO.AddComponent<SimpleObjectPool>();
            return _instance;
        }
    }

    // Inactive instances (stored in a dictionary of stacks by prefab name)
    // Unused instances of the prefab.
    // Gameobjects are not destroyed, just moved here for storage instead.
    // (Yes, objects are still taking memory, but its less memory than destroying and creating new ones all the time!)
    private Dictionary<string, Stack<GameObject>> inactiveInstances = new Dictionary<string, Stack<GameObject>>();

    /// <summary>
    /// Try get a cached object.
    /// </summary>
    /// <param name="prefabName">Resource Name</param>
    /// <param name="spawnedGameObject">Cached Object</param>
    /// <returns>If successfully, return true; Otherwise return false.</returns>
    public bool TryGetObject(string prefabName, out GameObject spawnedGameObject)
    {
        spawnedGameObject = null;
        // Returns false for an empty name or when no stored instance exists. The caller then
        // creates the object itself and registers it with HandleObject.
        if (string.IsNullOrEmpty(prefabName))
        {
            return false;
        }

        if (inactiveInstances.ContainsKey(prefabName) && inactiveInstances[prefabName].Count > 0)
        {
            spawnedGameObject = inactiveInstances[prefabName].Pop();
            // Detached from the pool and reset to an identity local transform, so the caller must
            // place it. It is activated last.
            spawnedGameObject.transform.SetParent(null);
            spawnedGameObject.transform.localPosition = Vector3.zero;
            spawnedGameObject.transform.localRotation = Quaternion.identity;
            spawnedGameObject.transform.localScale = Vector3.one;
            spawnedGameObject.SetActive(true);
            //if object was found in the pool, return true
            return true;
        }
        return false;
    }

    /// <summary>
    /// Registers obj as belonging to this pool under prefabName, adding a PooledObject if needed.
    /// Without this, RecycleObject destroys the object instead of storing it. A null object or
    /// empty name does nothing.
    /// </summary>
    public void HandleObject(string prefabName, GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(prefabName))
        {
            return;
        }

        //make sure we have a pooled object
        PooledObject po = obj.GetComponent<PooledObject>();
        if (po == null)
        {
            po = obj.AddComponent<PooledObject>();
        }
        po.pool = this;
        po.prefabName = prefabName;
    }

    /// <summary>
    /// Recycle GameObject to pool. Note: This GameObject must be one prefab that was cached bying this SimpleObjectPool.
    /// </summary>
    /// <param name="toReturn">GameObject die be recycle.</param>
    public void RecycleObject(GameObject toReturn)
    {
        if (toReturn == null)
        {
            return;
        }

        // Only objects tagged by this pool with a name are stored; anything else is destroyed. The
        // same object returned twice is pushed twice.
        PooledObject po = toReturn.GetComponent<PooledObject>();
        //if it has a pooled object component, its pool, and its pool has our prefab name, then its ours!
        if (po != null && po.pool == this && !string.IsNullOrEmpty(po.prefabName))
        {
            // Let's put this object under the pool GO to keep it from cluttering up the view and drift away over time.
            toReturn.transform.SetParent(transform);
            //is it inactive if in the pool, deactivate so its out of the way and efficient.
            toReturn.SetActive(false);
            //get the stack for this object...
            Stack<GameObject> stk;
            // A stack is created for a name the first time an object of that name is returned.
            if (!inactiveInstances.TryGetValue(po.prefabName, out stk))
            {
                stk = new Stack<GameObject>();
                inactiveInstances.Add(po.prefabName, stk);
            }
            stk.Push(toReturn);
        }
        else
        {
            CustomLogger.LogInfo(toReturn.name + " was returned to a pool it wasn't spawned from! Destroying.");
            Destroy(toReturn);
        }
    }

    /// <summary>  
    /// Force the pool to clear object by it's name.  
    /// </summary>  
    /// <param name="prefabName">Object name that you want to clear.</param>
    [System.Obsolete("When scene switching ObjectPool will automatic do GC operation. To get a better project architecture, please check your design to avoid use this function.")]
    public void ClearCache(string prefabName = "")
    {
        // Clear all object.
        if (string.IsNullOrEmpty(prefabName))
        {
            foreach (KeyValuePair<string, Stack<GameObject>> tmpPair in inactiveInstances)
            {
                ClearSingleObjectCache(tmpPair.Value);
            }
            inactiveInstances.Clear();
        }
        // Sepecital clear cache under this prefabName.
        else
        {
            Stack<GameObject> tmpStack = null;
            if (inactiveInstances.TryGetValue(prefabName, out tmpStack))
            {
                ClearSingleObjectCache(tmpStack);
            }
        }
    }

    // Detroy All instance under Stack gameobject.  
    private void ClearSingleObjectCache(Stack<GameObject> stk)
    {
        while (stk.Count != 0)
        {
            GameObject tmpG = stk.Pop();
            // Skips entries already destroyed elsewhere, which Unity reports as null.
            if (tmpG != null)
            {
                Destroy(tmpG);
            }
        }
    }
}
