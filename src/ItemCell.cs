/*
 * UI cell showing one inventory item: its icon, its translated name and its count. UpdateItem
 * looks the item up in the "items" config by ConfigId, and the count is written even when no
 * config is found.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * 道具单元
 **/
public class ItemCell : MonoBehaviour
{
    public Text itemName;
    public Text itemNum;
    public Image itemIcon;
    
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
    
    /**
     * 设置和item相等
     **/
    public void UpdateItem(ItemNum item)
    {
        ItemVO vo = ConfigManager.Instance.FetchConfigByPK<ItemVO>("items", (int)item.ConfigId); 

         if (vo != null)
        {
            string icon = vo.icon;
            if(icon!=string.Empty)
            {
                // The icon string is split on backslashes: part 1 is the sprite name and part 0 is
                // passed as LoadSprite's second argument, so any non-empty icon needs at least one
                // backslash.
                string[] iconpath = icon.Split('\\');
                itemIcon.sprite = AssetManager.LoadSprite(iconpath[1], iconpath[0]);
            }
            // 这里转换文字
            itemName.text = Lang.inst.trans(vo.name);
        }
        // A count of 5 shows as "x5".
        itemNum.text ="x" + item.Num.ToString();
    }
}
