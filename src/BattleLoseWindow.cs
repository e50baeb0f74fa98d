/*
 * Shows the defeat screen. Awake loads the BattleLosePrefab under the window layer, resets its
 * position and scale, and caches the continue button, the title text and three stat rows found
 * under "bg". UpdateUIData writes into those cached references, so it must run after Awake. The
 * continue button only closes the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class KillRadioData
{
    public BattlePlayer killer;
    public BattlePlayer deather;
    public KillRadioVo vo;
}

public class BattleLoseWindow : BaseWindow
{
    BattleLoseData data;

    private Button continueBtn;

    private Transform rankItem;
    private Transform scoreItem;
    private Transform killEnemyItem;
    private Text loseTitleLab;
    private Transform panel;

    public BattleLoseWindow()
    {
        

    }

    protected override void Awake()
    {
        windowPath = GlobalModel.PREFAB_ROOT_PATH + "/BattleLosePrefab";
        CanPop = true;
        parentPath = GlobalModel.WINDOW_LAYER;
        base.Awake ();
        if (window) {
			window.transform.localPosition = new Vector3 (0,0,0);
			window.transform.localScale = new Vector3 (1,1,1);
			Transform bg = window.transform.Find ("bg");
			continueBtn = bg.Find ("ContinueBtn").GetComponent<Button>();
			loseTitleLab = bg.Find ("LoseTitleLab").GetComponent<Text> ();
			rankItem = bg.Find ("RankItem");
			scoreItem = bg.Find ("ScoreItem");
			killEnemyItem = bg.Find ("KillEnemyItem");
			continueBtn.onClick.AddListener (OnContinueGame);
        }
    }


	private void OnContinueGame(){
		CustomLogger.LogInfo ("继续游戏");
		Close ();
    }


    public override void Show()
    {
        base.Show();
    }

    public override void Close()
    {
        base.Close();
    }



    protected override void OnGUI()
    {
        base.OnGUI();
    }

    public override void UpdateUIData(object obj)
    {
		base.UpdateUIData (obj);
        // A payload that is not a BattleLoseData leaves data null, and the texts already on screen
        // stay unchanged.
        data = obj as BattleLoseData;
        if (data != null)
        {
			CustomLogger.LogInfo("分数：" + data.score + "击杀数：" + data.killNum + "排行：" + data.rank);
            UpdateItem(rankItem, "排行", data.rank + string.Empty);
            UpdateItem(scoreItem, "得分", data.score + string.Empty);
            UpdateItem(killEnemyItem, "击杀敌人", data.killNum + string.Empty);
			// The killer name is wrapped in a rich-text colour tag, so the Text component must
			// have rich text enabled to show it in orange.
			loseTitleLab.text = "你被<color=#FA9900>" + data.playerName + "</color>击杀了";
        }
    }

    /// <summary>
    /// Each row must hold children named Title and Value that carry Text components; if either
    /// child is missing, GetComponent is called on null and throws.
    /// </summary>
    void UpdateItem(Transform item, string title, string value)
    {
        item.FindChild("Title").GetComponent<Text>().text = title;
        item.FindChild("Value").GetComponent<Text>().text = value;
    }

}
