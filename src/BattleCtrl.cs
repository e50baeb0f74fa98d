using UnityEngine;

/// <summary>
/// Starts the Battle scene: pools the map before BattleMap.Awake takes it, shows the second half
/// of the loading bar and enters the battle. The bar goes when the local player spawns.
/// </summary>
public class BattleCtrl : MonoBehaviour
{
    const string MAP = "map/10001/10001";
    static BattleCtrl _instance;

    public GameObject loadingbar;

    public static BattleCtrl instance { get { return _instance; } }

    void Awake()
    {
        _instance = this;
        // Must run before BattleMap.Awake, which takes the map from the pool under this key.
        GameObject map = Instantiate(Resources.Load<GameObject>(MAP));
        SimpleObjectPool.Instance.HandleObject(MAP, map);
        SimpleObjectPool.Instance.RecycleObject(map);
    }

    void Start()
    {
        // The lobby filled the first half while the scene loaded; the map is in, the rest waits
        // for the local player.
        if (loadingbar)
        {
            loadingbar.SetActive(true);
            loadingbar.GetComponent<LoadingCtrl>().UpdateLoadingPercentage(75);
        }
        BattleProxy.inst.Enter();
    }

    public void DestroyLoadBar()
    {
        if (loadingbar)
        {
            Destroy(loadingbar);
            loadingbar = null;
        }
    }
}
