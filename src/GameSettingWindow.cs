/*
 * Keeps three toggles for sound, music and a record log in sync with PlayerPrefs and Global.
 * OnEnable reloads each toggle from its stored 1/0 value. Any change writes the value back,
 * notifies Global.UpdateKey and, for the record toggle, shows or hides the save button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GameSettingWindow : MonoBehaviour
{


    public Toggle sound;
    public Toggle music;
    public Toggle recode;
    public Button saveBtn;

    public GameObject recodePanel;


    void Awake()
    {
        recode.onValueChanged.AddListener((bool isOn) => OnValueChanged(recode, isOn, "recodeLog"));
        sound.onValueChanged.AddListener((bool isOn) => OnValueChanged(sound, isOn, "sound"));
        music.onValueChanged.AddListener((bool isOn) => OnValueChanged(music, isOn, "music"));
        recodePanel.SetActive(false);
    }


    /// <summary>
    /// 保存记录
    /// </summary>
    public void SaveRecodeLog()
    {
        Global.inst.SaveRecode();
    }

    void OnValueChanged(Toggle toogle, bool isOn, string key)
    {
        ChangeButtonView(toogle);
        PlayerPrefs.SetInt(key, isOn ? 1 : 0);
        Global.inst.UpdateKey(key, isOn);
    }

    public void UpdateInLocal()
    {
        // When no key is stored, the record log defaults to off and sound and music default to on.
        UpdateToggleBar(recode, "recodeLog", 0);
        UpdateToggleBar(sound, "sound", 1);
        UpdateToggleBar(music, "music", 1);
    }

    void UpdateToggleBar(Toggle toggle, string key, int defaul = 0)
    {
        int value = defaul;
        if (PlayerPrefs.HasKey(key))
        {
            value = PlayerPrefs.GetInt(key);
        }
        // Setting isOn to a different value fires onValueChanged, which saves the same value again
        // and calls Global.UpdateKey.
        toggle.isOn = value == 1;
        ChangeButtonView(toggle);
    }

    void ChangeButtonView(Toggle toogle)
    {
        if (toogle == recode)
        {
            if (toogle.isOn)
            {
                saveBtn.gameObject.SetActive(true);
            }
            else
            {
                saveBtn.gameObject.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        UpdateInLocal();
    }

    public void Show()
    {
        gameObject.SetActive(true);

    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
