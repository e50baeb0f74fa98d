/*
 * Sets a head icon Image from a list of id-to-sprite pairs. An unknown id falls back to the entry
 * with id 1. In the editor, OnValidate pushes the sprite field to the image.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HeadData
{
    public int id;
    public Sprite sprite;
}

public class HeadIcon : MonoBehaviour
{
    public Image icon;
    public Sprite sprite;
    public List<HeadData> sprites = new List<HeadData>();

    public HeadData GetHeadDataById(uint id)
    {
        // Returns the first matching entry, or null when no entry has that id.
        HeadData data = sprites.Find(x => x.id == id);
        return data;
    }



    // Update is called once per frame
    void Update()
    {

    }

    void OnValidate()
    {
        UpdateIcon(sprite);
    }

    /// <summary>
    /// Does nothing when icon is not assigned; the parameter hides the sprite field of the same
    /// name.
    /// </summary>
    public void UpdateIcon(Sprite sprite)
    {
        if (icon)
        {
            icon.sprite = sprite;
        }
    }

    public void UpdateIcon(uint id)
    {
        HeadData data = GetHeadDataById(id);

        if (data != null)
        {
            sprite = data.sprite;
        }
        else
        {
            // The fallback requires an entry with id 1 in sprites.
            data = GetHeadDataById(1);
            sprite = data.sprite;
        }

        UpdateIcon(sprite);
    }

    void ClearIcon()
    {
        UpdateIcon(null);
    }
}
