/*
 * Hides, rather than destroys, any collider tagged RemoveStones that enters this trigger.
 */
using UnityEngine;

public class DisableStoneScript : MonoBehaviour
{
    private void OnTriggerEnter(Collider _collider)
    {
        if (_collider.CompareTag("RemoveStones"))
        {
            _collider.gameObject.SetActive(false);
        }
    }
}
