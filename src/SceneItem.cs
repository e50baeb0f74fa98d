using Assets.Script.battle.common;
using UnityEngine;

/// <summary>
/// A server-driven scene item (PRO_Physics): its prefab is named by cfgid and lives under
/// "SceneItems"; it follows pp.Pos, hides while pp.Hidden and is removed on Distroy.
/// </summary>
public class SceneItem : GameItem
{
    public PRO_Physics pp;
    public uint itemId { get { return pp.ItemId; } }

    bool hidden;

    public void ReadyShow(PRO_Physics pp)
    {
        this.pp = pp;
        assetName = pp.Cfgid.ToString();
        Create();
        hidden = pp.Hidden;
        renderItem.SetActive(!hidden);
    }

    public override void Create()
    {
        if (renderItem == null)
        {
            renderItem = TakeItem(assetName);
        }
        renderItem.transform.localPosition = GetPos(pp.Pos);
    }

    /// <summary>
    /// The named prefab from the pool (created and registered on first use), under "SceneItems".
    /// </summary>
    internal static GameObject TakeItem(string name)
    {
        GameObject target;
        if (!SimpleObjectPool.Instance.TryGetObject(name, out target))
        {
            target = AssetManager.CreateItem(name);
            SimpleObjectPool.Instance.HandleObject(name, target);
        }
        target.transform.SetParent(GameObject.Find("SceneItems").transform);
        return target;
    }

    protected override Vector3 GetPos(PRO_Vector2D pos)
    {
        if (pos != null)
        {
            return GameLayer.ResetItemLayer(pos.X / Global.step, pos.Y / Global.step);
        }
        return GameLayer.ResetItemLayer(0, 0);
    }

    /// <summary>
    /// A hidden item keeps still, so nothing tweens it while it hides.
    /// </summary>
    public void UpdatePosAndVelocity(PRO_Physics pp, float tweenTime)
    {
        this.pp = pp;
        if (!hidden)
        {
            base.UpdatePosAndVelocity(pp.Pos, tweenTime);
        }
    }

    /// <summary>
    /// Acts only when pp.Hidden changes.
    /// </summary>
    public void ShowOrHide(PRO_Physics pp)
    {
        this.pp = pp;
        if (pp.Hidden == hidden)
        {
            return;
        }
        hidden = pp.Hidden;
        if (hidden)
        {
            Hide(pp);
        }
        else if (renderItem)
        {
            renderItem.SetActive(true);
        }
    }

    protected virtual void Hide(PRO_Physics pp)
    {
        KillTween();
        if (renderItem)
        {
            renderItem.SetActive(false);
        }
    }

    public void ReadyRemove(PRO_Physics pp)
    {
        this.pp = pp;
        Remove(pp);
    }

    public virtual void Remove(PRO_Physics pp)
    {
        Clear();
    }
}
