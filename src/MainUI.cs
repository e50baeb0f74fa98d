/*
 * Holds a shared floating tips reference; its Awake is empty.
 */
using Client.Game.Handler;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MainUI : MonoBehaviour
{
    //公用的提示框
    public FloatTips floattips;

    void Awake()
    {
    }
}
