/*
 * Unity component that runs Service's drain loop every FixedUpdate and resets Service when
 * destroyed.
 */
using UnityEngine;

public class ServiceUpdate : MonoBehaviour
{
    private void FixedUpdate()
    {
        Service.inst.update();
    }

    private void OnDestroy()
    {
        Debug.Log("Destroy Service Update");
        Service.inst.clear();
    }
}
