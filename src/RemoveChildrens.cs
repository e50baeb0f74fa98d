using UnityEngine;

public class RemoveChildrens : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}

    void Awake()
    {
        int childrenCounts = base.transform.childCount;

        // Children are only deactivated, not destroyed, so they can be shown again later.
        for (int i = 0; i < childrenCounts;i++)
        {
            Transform child = base.transform.GetChild(i);
            child.gameObject.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
