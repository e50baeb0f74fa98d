/*
 * Plays the newbie guide as numbered armature animations, step1 up to step totalStep. Start plays
 * step 1, each next-button press advances one step, and the press after the last step loads the
 * match scene. Guide text is hidden while a step plays and shown when its animation completes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DragonBones;

/// <summary>
/// 新手引导
/// </summary>
public class Guide : MonoBehaviour
{

    public GameObject nextBtn;
    public GameObject text;
    public uint totalStep = 4;
    uint curStep;
    public GameObject armature;
    public UnityArmatureComponent armatureComponent;

    void Awake()
    {
        text.SetActive(false);
        armature.SetActive(true);
        nextBtn.SetActive(true);
        curStep = 1;
        armatureComponent.AddEventListener(EventObject.COMPLETE, onComplete);

        //此处记录玩家已经进入过游戏，不再需要新手引导了
        PlayerPrefs.SetInt(Global.inst.DeviceName, 1);
    }

    void onComplete(string type, EventObject eventObject)
    {
        text.SetActive(true);
    }

    public void StartGuideStep()
    {
        // With totalStep 4, presses during steps 1 to 3 play step2 to step4, and the press during
        // step 4 loads the match scene.
        if(curStep != totalStep)
        {
            curStep++;
            PlayStep();
        }
        else
        {
            //跳转到匹配页面
            CustomLogger.LogInfo("引导结束");
            SceneManager.LoadScene(Global.SCENE_MATCH);
        }
    }

    void OnDestroy()
    {
        
    }
    void Start()
    {
        PlayStep();
    }

    void PlayStep()
    {
        text.SetActive(false);
        armatureComponent.animation.Play("step" + curStep);
    }
    void Update()
    {

    }
}
