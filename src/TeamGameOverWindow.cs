/*
 * Shows the team game over results and offers to go home or play again. Awake sets the prefab path
 * and layer before base.Awake, then finds the rank list and two buttons under the loaded window
 * and attaches their handlers. Each button sets GameData.inst.isHandContinue, tells BattleIndex to
 * clear or to quit the match, detaches the listeners and loads the match scene asynchronously.
 * UpdateUIData passes the onGameOver result on to the rank list.
 */
using Client.Game.Handler;
using Server;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TeamGameOverWindow : BaseWindow
{
    private Button continueBtn;
    private Button returnMainPageBtn;
    private TeamRankListContainer container;

    protected override void Awake()
    {
        windowPath = GlobalModel.PREFAB_ROOT_PATH + "/TeamGameOverWindow";
        CanPop = true;
        parentPath = GlobalModel.WINDOW_LAYER;
        base.Awake();
        if (window)
        {
            window.transform.localPosition = Vector3.zero;
            window.transform.localScale = Vector3.one;
            container = window.GetComponentInChildren<TeamRankListContainer>();
            returnMainPageBtn = window.transform.Find("Btn_HomePage").GetComponent<Button>();
            continueBtn = window.transform.Find("Btn_GoOn").GetComponent<Button>();
            // Listeners are added only when the window exists, and RemoveListener checks each
            // button, so it also works when the buttons were not found.
            AddListener();
        }
    }

    void RemoveListener()
    {
        if (continueBtn)
            continueBtn.onClick.RemoveListener(ContinueGame);

        if (returnMainPageBtn)
            returnMainPageBtn.onClick.RemoveListener(ReturnMainPage);
    }

    void AddListener()
    {
        if (continueBtn)
            continueBtn.onClick.AddListener(ContinueGame);

        if (returnMainPageBtn)
            returnMainPageBtn.onClick.AddListener(ReturnMainPage);
    }

    void ReturnMainPage()
    {
        //返回主界面
        GameData.inst.isHandContinue = false;
        BattleIndex.inst.Clear();
        // Detaching before the load stops further clicks from starting another scene load.
        RemoveListener();
        StartCoroutine("LoadMatch");
    }

    IEnumerator LoadMatch()
    {
        AsyncOperation ao = SceneManager.LoadSceneAsync(Global.SCENE_MATCH);
        while (!ao.isDone)
        {
            Close();
            yield return null;
        }
    }

    void ContinueGame()
    {
        //继续游戏，退出桌子返回到准备阶段
        GameData.inst.isHandContinue = true;
        BattleIndex.inst.QuitMatch();
        RemoveListener();
        StartCoroutine("LoadMatch");
    }

    public override void UpdateUIData(object obj)
    {
        base.UpdateUIData(obj);
        // An object that is not onGameOver becomes null here and is passed on as null.
        onGameOver data = obj as onGameOver;
        if (container)
        {
            container.UpdateRankList(data);
        }
    }
}
