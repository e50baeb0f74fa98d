using UnityEngine;

/// <summary>
/// Loads the game's assets by name from Resources. Create* return new instances of the prefabs.
/// </summary>
public static class AssetManager
{
    /// <summary>
    /// Everything is loaded from Resources on demand, so there is nothing to prepare.
    /// </summary>
    public static void Load()
    {
    }

    public static TextAsset CreateSettings(string name)
    {
        return (TextAsset)Resources.Load(name);
    }

    /// <summary>
    /// Sprite name in its atlas folder, e.g. ("no_1", "rank") loads "Sprites/rank/no_1".
    /// </summary>
    public static Sprite LoadSprite(string name, string atlas)
    {
        return Resources.Load<Sprite>("Sprites/" + atlas + "/" + name);
    }

    public static AudioClip CreateAudioClip(string name)
    {
        return Resources.Load<AudioClip>("Sounds/" + name);
    }

    public static GameObject CreateObject(string name)
    {
        return Create("Prefabs/" + name);
    }

    public static GameObject CreatePlayer(string name)
    {
        return Create("Players/" + name);
    }

    public static GameObject CreateUIObject(string name)
    {
        return Create(GlobalModel.PREFAB_ROOT_PATH + "/" + name);
    }

    public static GameObject CreateItem(string name)
    {
        return Create("Items/" + name);
    }

    /// <summary>
    /// Returns null when the effect is not among the assets.
    /// </summary>
    public static GameObject CreateEffect(string name)
    {
        GameObject prefab = Resources.Load<GameObject>("Effects/" + name);
        if (prefab == null)
        {
            return null;
        }
        return Object.Instantiate(prefab);
    }

    static GameObject Create(string path)
    {
        return Object.Instantiate(Resources.Load<GameObject>(path));
    }
}
