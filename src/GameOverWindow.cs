/*
 * Shows the end-of-match scoreboard with up to six ranked rows and two exit buttons. Awake caches
 * the buttons and the local player's highlight marker, then replaces the background music with the
 * game-over sound, which OnDestroy stops. UpdateUIData reads the sorted player list from
 * GameManager and fills rows GameOverList0 to GameOverList5 through UpdateInfo. Both buttons quit
 * the match and close the window; the only difference is the GameData.inst.isHandContinue value
 * each sets first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

public class GameOverWindow : BaseWindow
{
	Button continueBtn;
	Button returnMainPageBtn;
	GameObject myScore;
	Animation myScoreAnima;

    public GameOverWindow()
    {
    }


    protected override void Awake()
    {
        windowPath = GlobalModel.PREFAB_ROOT_PATH + "/GameOverPrefab";
        CanPop = true;
        base.Awake();
        if (window)
        {
            window.transform.localPosition = new Vector3(0, 0, 0);
            window.transform.localScale = new Vector3(1, 1, 1);
            Transform bg = window.transform.Find("bg");
			returnMainPageBtn = window.transform.Find ("Btn_HomePage").GetComponent<Button> ();
			continueBtn = window.transform.Find ("Btn_GoOn").GetComponent<Button> ();
			myScore = bg.Find ("MyScores").gameObject;
			myScoreAnima = myScore.GetComponent<Animation> ();
			// With Once, the highlight animation plays a single time for each Play call instead of
			// looping.
			myScoreAnima.wrapMode = WrapMode.Once;
			continueBtn.onClick.AddListener (ContinueGame);
			returnMainPageBtn.onClick.AddListener (ReturnMainPage);
        }
        SoundController.inst.StopBgSound();
        SoundController.inst.PlayAudio("ui_gameover", window, 0, true);
    }

    private void OnDestroy()
    {
        SoundController.inst.StopAudio(window, false);
    }

    protected override void Update()
    {
    }

	void ReturnMainPage(){
		GameData.inst.isHandContinue = false;
		BattleIndex.inst.QuitMatch ();
		Close ();
	}

	void ContinueGame(){
		GameData.inst.isHandContinue = true;
		BattleIndex.inst.QuitMatch ();
		Close ();
	}

    protected override void Start()
    {
        base.Start();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void UpdateUIData(object obj)
    {
        base.UpdateUIData(obj);
        // The marker is hidden first and is shown again only if the local player's row gets filled
        // below, so a position left from an earlier call does not stay visible.
        myScore.SetActive(false);
        List<BattlePlayer> players = GameManager.inst.SortScoreRank();
        // Row i gets the i-th player of the sorted list. With four players, rows 4 and 5 get null
        // and UpdateInfo hides their Info node. Rows missing from the prefab are skipped.
        for (int i = 0; i < 6; i++)
        {
            BattlePlayer player = null;
            if (i < players.Count)
            {
                player = players[i];
            }
            Transform item = window.transform.Find("bg").Find("GameOverList" + i);
            if (item != null)
            {
                UpdateInfo(item, player);
            }
        }
    }

    void UpdateInfo(Transform item, BattlePlayer info)
    {
        Transform infoTf = item.Find("Info");
        if (info != null)
        {
            infoTf.gameObject.SetActive(true);
            Image rankImg = infoTf.FindChild("ranking").GetComponent<Image>();
            Image avatar = infoTf.FindChild("Playeravatar").GetComponent<Image>();
            Text nameLab = infoTf.FindChild("Playeravatar").FindChild("name").GetComponent<Text>();
            Text rankLab = infoTf.FindChild("ranking").FindChild("Text").GetComponent<Text>();
            uint rank = info.rank;
            // Ranks above 3 have no medal sprite: the image is made fully transparent and resized,
            // and the number takes the name colour. Ranks 1 to 3 load sprites no_1 to no_3 from
            // the rank group.
            if (rank > 3)
            {
                rankImg.color = new Color(1f, 1f, 1f, 0f);
                rankImg.rectTransform.sizeDelta = new Vector2(75f, 87f);
                rankLab.color = nameLab.color;
            }
            else
            {
                rankImg.sprite = AssetManager.LoadSprite("no_" + rank, "rank");
                rankImg.color = new Color(1f, 1f, 1f, 1f);
            }
            rankLab.text = rank + string.Empty;
            // The avatar sprite name is built from the rank, for example touxiang2 for rank 2.
            avatar.sprite = AssetManager.LoadSprite("touxiang" + info.rank, "head");
            nameLab.text = info.userInfo.UserName + string.Empty;
            infoTf.FindChild("Score").GetComponent<Text>().text = info.userInfo.Update.Score + string.Empty;
            infoTf.FindChild("Kill").GetComponent<Text>().text = info.userInfo.Update.Kills + string.Empty;
            infoTf.FindChild("Death").GetComponent<Text>().text = info.userInfo.Update.Deads + string.Empty;
            if (info.isMe)
            {
                myScore.SetActive(true);
                Vector3 pos = myScore.transform.localPosition;
                // The marker follows the local player's row and sits 3 units below that row's
                // local y.
                pos.y = item.localPosition.y - 3f;
                myScore.transform.localPosition = pos;
            }
            // Play runs for every filled row, which restarts the highlight animation each time.
            myScoreAnima.Play();
        }
        else
        {
            infoTf.gameObject.SetActive(false);
        }
    }

}
