/*
 * Runs as the boot step: on Start it shows the loading window, keeps the screen awake, loads
 * assets and game settings, then loads the Login scene asynchronously.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;



public class LoginIndex : MonoBehaviour
{

 
    // Use this for initialization
    void Start()
    {
        WindowManager.instance.ShowLoading();

        //游戏中不做休眠
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        AssetManager.Load();

        GameSettings.inst().init();

        StartCoroutine("LoadLogin");

    }

  

    IEnumerator LoadLogin()
    {
        AsyncOperation ao =  SceneManager.LoadSceneAsync(Global.SCENE_LOGIN);

        // The coroutine waits on the operation until the Login scene has finished loading.
        while (!ao.isDone)
        {
            yield return ao;
        }
    }

}
