/*
 * Shows the local player's battle rewards, then hands off to the team game-over window.
 * UpdateUIData looks up the player's result in the server's game-over payload, spawns one ItemCell
 * per reward under Slots and reports each reward, then plays a medal animation chosen from the
 * rank. The continue label appears and the close listener is added only when that animation
 * completes, so taps before then do nothing.
 */
using UnityEngine;
using DragonBones;
using UnityEngine.UI;
using Transform = UnityEngine.Transform;

/// <summary>
/// 可领取的战斗奖励
/// </summary>
public class GameRewardWindow : BaseWindow {

	UnityArmatureComponent unityAramture;
	Transform slots;
	Transform lblClickContinue;
    Button cancelHandler;

	Server.onGameOver results;

	public GameRewardWindow () {
	}

	protected override void Awake(){
		parentPath = GlobalModel.WINDOW_LAYER;
		windowPath = GlobalModel.PREFAB_ROOT_PATH + "/GameReward";
        CanPop = true;
		
		base.Awake ();

		if(window)
		{

            Transform tf = window.transform;
            tf.localPosition = Vector3.zero;
            tf.localScale = Vector3.one;

            cancelHandler = tf.Find("CancelHandler").GetComponent<Button>();
			slots = tf.Find ("Slots");
			lblClickContinue = tf.Find ("lblClickContinue");
			lblClickContinue.gameObject.SetActive (false);
			unityAramture = tf.FindChild ("Armature").GetComponent<UnityArmatureComponent> ();

			SoundController.inst.StopBgSound ();
			SoundController.inst.PlayAudio ("ui_gameover", window, 0, true);
        }
      
	}




	public override void Close(){
		base.Close ();
	}

	public override void UpdateUIData(object obj){
		base.UpdateUIData (obj);
		results = obj as Server.onGameOver;
		var player = GameData.inst.me;
		PRO_GameResult result=null;
		// If the local player or their result entry is missing, no rewards are spawned, no
		// animation plays, and the close listener is never attached.
		if (player != null && results != null && results.Results.TryGetValue (player.uid, out result)) {
			
			if (result != null) {
				
				var rewards = result.Reward;

				for (int i = 0; i < rewards.Count; i++) {

					var reward = rewards [i];
					GameObject go = AssetManager.CreateUIObject ("ItemCell");
					ItemCell item = go.GetComponent<ItemCell> ();
					item.UpdateItem (reward);
					go.transform.SetParent (slots);
					go.transform.localScale = Vector3.one;
					TDM.ITDataMaster.Instance.ReportReward (reward.ConfigId.ToString(), (int)reward.Num, -1, "战斗结算");
				}

                // Ranks are grouped in threes: ranks 1-3 give 1, 4-6 give 2 and 7-9 give 3. Rank
                // 10 gives 4, which falls to gold01 in GetActionNameByRank.
                var rank = Mathf.CeilToInt(result.Rank / 3f);

				string action = GetActionNameByRank(rank);

				unityAramture.AddEventListener ("complete", OnUnityArmatureComplete);
				unityAramture.animation.Play(action);

			}
		}
	}

	private void OnUnityArmatureComplete (string type, EventObject eventObject) {

		// Removing the listener means the completion handler runs only once for each UpdateUIData
		// call.
		unityAramture.RemoveEventListener ("complete",OnUnityArmatureComplete);
		lblClickContinue.gameObject.SetActive (true);
        cancelHandler.onClick.AddListener(ClickClosehanlder);
    }

    void ClickClosehanlder() {
		Close ();
		// The same onGameOver payload is passed on to the next window.
		WindowManager.instance.OpenWindow (EWindowID.TEAM_GAME_OVER_WINDOW,results);
    }

    private void OnDestroy()
    {
        cancelHandler.onClick.RemoveListener(ClickClosehanlder);
    }

    /// <summary>
    /// 获取动画名字
    /// </summary>
    private string GetActionNameByRank(int orderRank) {
		string actionName = string.Empty;
		switch (orderRank) {
		case 1:
			actionName = "gold01";
			break;
		case 2:
			actionName = "silver02";
			break;
		case 3:
			actionName = "copper03";
			break;
		default:
			actionName = "gold01";
			break;
		}
		return actionName;
	}
}
