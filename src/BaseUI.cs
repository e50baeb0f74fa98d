using UnityEngine;

/// <summary>
/// Base panel whose Show and Hide only switch the GameObject on or off; subclasses may use the
/// argument.
/// </summary>
public class BaseUI : MonoBehaviour 
{
	

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

    public virtual void Show(object obj)
    {
        this.gameObject.SetActive(true);
    }

    public virtual void Hide(object obj)
    {
        this.gameObject.SetActive(false);
    }
}
