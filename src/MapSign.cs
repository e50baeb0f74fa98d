/*
 * Shows one sign icon: UpdateSign activates the object and sets the sprite at signType in signs,
 * and HideSign deactivates it. Both call SetActive only when the state changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapSign : MonoBehaviour
{
    public Image icon;
    public List<Sprite> signs;
    void Start()
    {
    }

    void Update()
    {
    }

    public void UpdateSign(int signType)
    {
        ShowSign();
        icon.sprite = signs[signType];
    }

    public void HideSign()
    {
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

    public void ShowSign()
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true); 
        }
    }
}
