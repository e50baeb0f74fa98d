using Assets.Script.battle.common;
using UnityEngine;

/// <summary>
/// An exp star in one cell of a grid laid over the scene; cell = row * columns + column, row 0 at
/// the bottom left. The star object is pooled; Clear gives it back.
/// </summary>
public class NormalFoodItem : GameItem
{
    const string ASSET_NAME = "ExpFood";
    const float CELL_SIZE = 1.2f;

    public void Init(int cellIndex)
    {
        GameObject target = SceneItem.TakeItem(ASSET_NAME);
        Vector2 size = GameData.inst.sceneSize;
        int columns = (int)(size.x / CELL_SIZE);
        float x = (cellIndex % columns + 0.5f) * CELL_SIZE - size.x * 0.5f;
        float y = (cellIndex / columns + 0.5f) * CELL_SIZE - size.y * 0.5f;
        target.transform.localPosition = GameLayer.ResetItemLayer(x, y);
        renderItem = target;
    }
}
