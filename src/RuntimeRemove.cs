/*
 * Strips 2D physics from its GameObject on Start by destroying its Rigidbody2D and every
 * Collider2D on it.
 */
using UnityEngine;

public class RuntimeRemove : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Rigidbody2D rigidbody = base.gameObject.GetComponent<Rigidbody2D>();
        Destroy(rigidbody);

        Collider2D[] colliders = base.gameObject.GetComponents<Collider2D>();
        foreach (Collider2D collider in colliders) {
            Destroy(collider);
        }

    }
}
