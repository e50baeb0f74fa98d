using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the Battle scene: pools the map before BattleMap.Awake takes it, takes over the lobby's
/// loading bar, pools the avatars it counted for this match while the bar goes on to 100, and enters
/// the battle. The bar goes when the local player spawns, or with the scene.
/// </summary>
public class BattleCtrl : MonoBehaviour
{
    const string MAP = "map/10001/10001";
    static BattleCtrl _instance;

    GameObject loadingbar;

    public static BattleCtrl instance { get { return _instance; } }

    void Awake()
    {
        _instance = this;
        // Must run before BattleMap.Awake, which takes the map from the pool under this key.
        GameObject map = Instantiate(Resources.Load<GameObject>(MAP));
        SimpleObjectPool.Instance.HandleObject(MAP, map);
        SimpleObjectPool.Instance.RecycleObject(map);
    }

    IEnumerator Start()
    {
        // The lobby kept its bar across the scene load, filled to where the load got.
        LoadingCtrl loading = FindObjectOfType<LoadingCtrl>();
        if (loading)
        {
            loadingbar = loading.gameObject;
            int from = loading.Progress(), total = loading.PreloadingAssets.Values.Sum(), done = 0;
            foreach (var asset in loading.PreloadingAssets)
            {
                for (int i = 0; i < asset.Value; i++)
                {
                    GameObject player = AssetManager.CreatePlayer(asset.Key);
                    SimpleObjectPool.Instance.HandleObject(asset.Key, player);
                    SimpleObjectPool.Instance.RecycleObject(player);
                    loading.UpdateLoadingPercentage(from + (100 - from) * ++done / total);
                    yield return null;
                }
            }
            loading.UpdateLoadingPercentage(100);
        }
        BattleProxy.inst.Enter();
    }

    void OnDestroy()
    {
        DestroyLoadBar();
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
