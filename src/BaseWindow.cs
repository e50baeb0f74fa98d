using UnityEngine;

/// <summary>
/// Base of the windows opened through WindowManager. A subclass sets windowPath (Resources path of
/// its prefab) and parentPath (name of the layer object) before base.Awake, which puts an instance
/// of the prefab under that layer into window. Close destroys the window and this component's
/// object.
/// </summary>
public class BaseWindow : MonoBehaviour
{
    protected string windowPath;
    protected string parentPath = GlobalModel.WINDOW_LAYER;
    protected GameObject window;
    protected bool CanPop;
    protected bool isMuch;

    protected virtual void Awake()
    {
        if (string.IsNullOrEmpty(windowPath))
        {
            return;
        }
        window = Instantiate(Resources.Load<GameObject>(windowPath));
        GameObject parent = GameObject.Find(parentPath);
        if (parent)
        {
            window.transform.SetParent(parent.transform);
        }
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
    }

    protected virtual void OnGUI()
    {
    }

    public virtual void Show()
    {
        if (window)
        {
            window.SetActive(true);
        }
    }

    public virtual void BeforeClose()
    {
    }

    public virtual void Close()
    {
        if (window)
        {
            Destroy(window);
        }
        Destroy(gameObject);
    }

    public virtual void UpdateUIData(object obj)
    {
    }
}
