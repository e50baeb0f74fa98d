/*
 * Loads the ConnectLoading prefab into the window layer and resets its position and scale; it has
 * no controls or data.
 */
using UnityEngine;

public class ConnectLoadingWindow : BaseWindow {


	public ConnectLoadingWindow () {
	
	}

	protected override void Awake(){
		windowPath = GlobalModel.PREFAB_ROOT_PATH + "/ConnectLoading";

		parentPath = GlobalModel.WINDOW_LAYER;
		base.Awake ();

	
		if (window) {
			window.transform.localPosition = Vector3.zero;
			window.transform.localScale = Vector3.one;
		
		}
	}

	
}
