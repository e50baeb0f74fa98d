/*
 * Serves as the scene-wide battle singleton. Update refreshes BattleUI's end-time countdown from
 * GameData at most every 10 seconds while the end time is nonzero. Clear resets battle state and
 * runs on destroy and before leaving for the match scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


	public class BattleIndex : MonoBehaviour {
		private static BattleIndex _instance;
		private ShakeEffect shakeEffect;
		/// <summary>
		/// Starts at 60, above the 10-second threshold, so the first frame with an end time
		/// refreshes the UI at once.
		/// </summary>
		private float countDownUpdateTime = 60;
		public static BattleIndex inst {
			get {
				return _instance;
			}
		}

		void Awake () {
			_instance = this;
		}

		void OnDestroy () {
			Clear ();	
		}

		void Update () {
			uint gameEndTime = GameData.inst.gameEndTime;
			if (gameEndTime > 0 && countDownUpdateTime >= 10) {
				BattleUI.inst.startEndTime(gameEndTime);
				countDownUpdateTime = 0;
			}
			countDownUpdateTime += Time.deltaTime;
		}

		public void Clear () {
			GameData.inst.gameEndTime = 0;
			GameManager.inst.Clear ();
			BattleProxy.inst.Clear();
			BattleUI.inst.clearEndTime ();
		}

		public void QuitMatch () {
			Clear ();
			SceneManager.LoadScene(Global.SCENE_MATCH);
		}
}
