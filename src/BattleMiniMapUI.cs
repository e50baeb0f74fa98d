/*
 * Places each player's minimap icon every frame. Update scales each player's local position by
 * minimap size over scene size, floors it and clamps it to the minimap's half extents around its
 * center. It then moves the icon and calls the icon's UpdatePoint. CreateMiniPoint makes one icon
 * per player from the template, hidden until UpdatePoint enables it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleMiniMapUI : MonoBehaviour
{
    private float miniMapWidth;

    private float miniMapHeight;

    private float sceneWidth;

    private float sceneHeight;

    private float scaleX;

    private float scaleY;

    Vector3 vec = Vector3.zero;

    // 小地图上的图标模板
    public GameObject mapPoint;

    void Start()
    {
        Image image = GetComponent<Image>();

        miniMapWidth = image.rectTransform.sizeDelta.x;

        miniMapHeight = image.rectTransform.sizeDelta.y;

        // 40 is taken off the usable height, which narrows the vertical clamp range.
        miniMapHeight -= 40;
    }

    void Update()
    {
        sceneWidth = GameData.inst.sceneSize.x;
        sceneHeight = GameData.inst.sceneSize.y;

        // The scales are recomputed each frame because the scene size is read from GameData every
        // time. A 200-wide minimap over a 19.2-wide scene gives about 10.42, so x 5 lands at 52.
        scaleX = miniMapWidth / sceneWidth;
        scaleY = miniMapHeight / sceneHeight;
        foreach (var player in GameManager.inst.players.Values)
        {
            if (player != null)
            {
                if(player.GameObject)
                {
                    float x = player.GameObject.transform.localPosition.x;
                    float y = player.GameObject.transform.localPosition.y;

                    x *= scaleX;
                    y *= scaleY;

                    x = Mathf.FloorToInt(x);
                    y = Mathf.FloorToInt(y);
                    

                    // For a width of 200, x is held within -100 to 100.
                    if (x < -miniMapWidth / 2)
                    {
                        x = -miniMapWidth / 2;
                    }

                    if (x > miniMapWidth / 2)
                    {
                        x = miniMapWidth / 2;
                    }

                    if (y < -miniMapHeight / 2)
                    {
                        y = -miniMapHeight / 2;
                    }

                    if (y > miniMapHeight / 2)
                    {
                        y = miniMapHeight / 2;
                    }

                    BattleMapPoint bmp = player.MapPoint;

                    if (bmp)
                    {
                        vec.x = x;
                        vec.y = y;
                        bmp.transform.localPosition = vec;
                        bmp.UpdatePoint(player);
                    }
                }
            }
        }
    }

    //创建小地图点
    public void CreateMiniPoint(BattlePlayer bp)
    {
        // A player that already has an icon does not get a second one.
        if (bp.MapPoint == null)
        {
            Debug.Log("创建小地图点" + bp.userName);
            GameObject go = GameObject.Instantiate(mapPoint);
            BattleMapPoint bmp = go.GetComponent<BattleMapPoint>();

            go.transform.SetParent(transform);
            // Scale and position are reset after reparenting, because SetParent keeps the world
            // transform by default.
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            bp.MapPoint = bmp;

            go.SetActive(false);
        }
    }

}
