/*
 * Forwards trigger entries on a child object's collider to its parent Entity.
 */
using UnityEngine;

public class ChildCollider : MonoBehaviour
{
    public Entity Parent;

    void OnTriggerEnter(Collider other)
    {
        Parent.OnTriggerEnter(other);
    }
}
