/*
 * Sets up the battle scene. Awake works out the camera's view size in world units, stores it in
 * GameData, then loads a fixed map from the object pool. loadMap stores the map's GameSettings and
 * moves the scene content, scene items and spine objects under the GameLayer object.
 */
using UnityEngine;
using System.Collections.Generic;
using cyrator;

public class BattleMap : MonoBehaviour 
{
	public float sceneWidth = 19.2f;	//场景的宽度
	public float sceneHeight = 10.8f;	//场景的高度
	public GameObject followTarget;     //跟随的目标对象
	private List<BattleFarLayer> fars = new List<BattleFarLayer>();
	private float cameraWidth = 0f;		//镜头视野宽度
	private float cameraHeight = 0f;	//镜头视野高度

	void Awake()
	{
		float cameraSize = Camera.main.orthographicSize;
		float cameraRatio = Screen.width/(float)Screen.height;
		// orthographicSize is half the view height; a size of 5.4 at 1920x1080 gives a view 10.8
		// high and 19.2 wide.
		cameraHeight = cameraSize*2f;
		cameraWidth = cameraHeight*cameraRatio;

		GameData.inst.cameraSize = new Vector2(cameraWidth,cameraHeight);

        CustomLogger.LogInfo("camera size " + "：" + "height: " + cameraWidth + "width: " + cameraHeight);
		
		loadMap (10001);	//load地图animation

	}


	void loadMap(int mapId)
	{
		string key = "map/" + mapId + "/" + mapId;
		GameObject map;
		SimpleObjectPool.Instance.TryGetObject (key,out map);
		GameData.inst.settings = map.GetComponent<cyrator.GameSettings>();
		CustomLogger.LogInfo(GameData.inst.settings.settings.sceneSize);
		Transform sceneTransform = map.transform.Find("Scene");
		// The loop always takes child 0, because reparenting removes it from Scene and the next
		// child moves into index 0.
		while (sceneTransform.childCount > 0) {
			Transform child = sceneTransform.GetChild(0);
			child.SetParent(GameObject.Find("GameLayer").transform);
		}
		GameObject sceneItems = GameObject.Find("SceneItems");
		if (sceneItems) {
			sceneItems.transform.SetParent (GameObject.Find ("GameLayer").transform);
		}
		Transform spineItems = map.transform.Find("SpineGameObject");
		if (spineItems) 
		{
			spineItems.SetParent (GameObject.Find ("GameLayer").transform);
		}
	}

}
