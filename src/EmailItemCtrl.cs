/*
 * Activates the assigned email viewer object when ViewEmail is called.
 */
using UnityEngine;

public class EmailItemCtrl : MonoBehaviour
{
    public GameObject emailViewer;

    public void ViewEmail()
    {
        emailViewer.SetActive(true);
    }
}
