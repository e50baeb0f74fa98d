/*
 * Food pickup that, once taken, flies to the collecting player before it disappears. Hide(pp) and
 * Remove(pp) look up the player from pp.HitId, kill the move tween and attach an
 * AutoFollowEndDestroy at speed 100, whose arrival callback runs the private Hide or Clear. With
 * no player or no render object, that final step runs at once. Each final step plays the "score"
 * sound on the player's model while the player is enabled.
 */
using Assets.Script.battle.common;
using DG.Tweening;
using UnityEngine;

public class FlyFoodItem : SceneItem {
    /// <summary>
    /// 玩家
    /// </summary>
    private BattlePlayer bp;

    
    /// <summary>
    /// Id of the player that hit this food, kept for the sound call.
    /// </summary>
    uint uid;

    /// <summary>
    /// 隐藏食物
    /// </summary>
    /// <param name="pp"></param>
    protected override void Hide(PRO_Physics pp) {
        uid = pp.HitId;
        bp = GameManager.inst.GetPlayer(uid);
        // The move tween is stopped first so it cannot pull the object away while it flies to the
        // player.
        KillTween();
        if (bp != null)
        {
            if (renderItem)
            {
                var flyTrigger = renderItem.AddComponent<AutoFollowEndDestroy>();
                flyTrigger.speed = 100f;

                flyTrigger.SetTarget(bp, Hide);
            }
            else
            {
                Hide();
            }
        }
        else
        {
            Hide();
        }
    }
    private void Hide()
    {
        if (bp != null && bp.enabled)
        {
            SoundController.inst.PlayAudio("score", bp.Player, uid, true);
        }
        base.Hide(pp);
    }
    public override void Remove(PRO_Physics pp)
    {
        uid = pp.HitId;
        bp = GameManager.inst.GetPlayer(uid);
        KillTween();
        if (bp != null)
        {
            if (renderItem)
            {
                var flyTrigger = renderItem.AddComponent<AutoFollowEndDestroy>();
                flyTrigger.speed = 100f;
                flyTrigger.SetTarget(bp, Clear);
            }
            else
            {
                Clear();
            }
        }
        else
        {
            Clear();
        }
    }
    public override void Clear()
    {
        // Unlike the private Hide, the sound here also requires that renderItem still exists.
        if (renderItem && bp != null && bp.enabled)
        {
            SoundController.inst.PlayAudio("score", bp.Player, uid, true);
        }
        base.Clear();
    }
}
