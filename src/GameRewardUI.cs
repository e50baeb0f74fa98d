/*
 * End-of-battle reward panel. Show hides the listed battle widgets and switches to the game-over
 * sound. If the local player has an entry in the onGameOver results, it then spawns one item cell
 * per reward, reports each reward to analytics, and plays a gold, silver or copper DragonBones
 * animation chosen by rank. When that animation completes, the Animator's show trigger fires. The
 * reward button then hides this panel and opens the team game-over window with the same results.
 */
using UnityEngine;
using DG.Tweening;
using Server;
using System.Collections.Generic;
using DragonBones;
using TDM;
using Transform = UnityEngine.Transform;
public class GameRewardUI : BaseUI
{
    public Transform container;
    public GameObject itemCell;
    public GameObject armature;
    public GameObject btn;
    public GameObject sharetips;
    public GameObject shareBtn;
    public GameObject rewardBtn;
    public UnityArmatureComponent unityAramture;

    public Animator animator;
    /// <summary>
    /// Kept from Show so ClickRewardBtn can pass it on; it is null when Show received something
    /// other than onGameOver.
    /// </summary>
    onGameOver results;

    // 用于战斗显示的其他ui
    public List<GameObject> hides;

    public void ClickRewardBtn()
    {
        Hide(null);
        BattleProxy.inst.ClearUpdateItemHandler();
        WindowManager.instance.OpenWindow(EWindowID.TEAM_GAME_OVER_WINDOW, results);
    }

    public override void Show(object obj)
    {
        base.Show(obj);
        // 隐藏战斗中的ui
        for (int i = 0; i < hides.Count; i++)
        {
            GameObject item = hides[i];
            item.SetActive(false);
        }
        PlayAudio();
        UpdateUI(obj);
    }

    private void PlayAudio()
    {
        SoundController.inst.StopBgSound();
        SoundController.inst.PlayAudio("ui_gameover", gameObject, 0, true);
    }

    private void UpdateUI(object obj)
    {

        results = obj as onGameOver;
        BattlePlayer me = GameData.inst.me;
        PRO_GameResult result;
        // If the player, the results or the player's entry is missing, no rewards are shown and no
        // animation plays.
        if (me != null && results != null && results.Results.TryGetValue(me.uid, out result) && result != null)
        {
            var rewards = result.Reward;
            for (int i = 0; i < rewards.Count; i++)
            {
                ItemNum item = rewards[i];
                GameObject go = Instantiate(itemCell);
                ItemCell cell = go.GetComponent<ItemCell>();
                Animator animator = go.GetComponent<Animator>();
                animator.SetTrigger("triggerScale");
                cell.UpdateItem(item);
                // SetParent keeps world scale by default, so the local scale is reset to one
                // afterwards.
                go.transform.SetParent(container);
                go.transform.localScale = Vector3.one;
                ITDataMaster.Instance.ReportReward(item.ConfigId.ToString(), (int)item.Num, -1, "战斗结算");
            }

            // Ranks are grouped in threes: 1 to 3 map to 1 (gold), 4 to 6 to 2 (silver), 7 to 9 to
            // 3 (copper). Any other group falls back to gold.
            string action = GetActionNameByRank(Mathf.CeilToInt(((float)result.Rank) / 3));
            // The listener removes itself in OnUnityArmatureComplete, so it handles only one
            // completion.
            unityAramture.AddEventListener(EventObject.COMPLETE, OnUnityArmatureComplete);
            unityAramture.animation.Play(action, -1);
        }
    }

    private void OnUnityArmatureComplete(string type, EventObject eventObject)
    {
        unityAramture.RemoveEventListener(EventObject.COMPLETE, OnUnityArmatureComplete);
        animator.SetTrigger("triggerShow");
    }

    private string GetActionNameByRank(int orderRank)
    {
        string action = string.Empty;
        // 战斗奖励动画播放
        switch (orderRank)
        {
            case 1:
                action = "gold01";
                break;
            case 2:
                action = "silver02";
                break;
            case 3:
                action = "copper03";
                break;
            default:
                action = "gold01";
                break;
        }
        return action;
    }
}
