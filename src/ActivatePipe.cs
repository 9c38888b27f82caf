/*
 * A HoldingPipe-tagged object entering this trigger shows the assigned pipe, then hides that
 * object and this trigger.
 */
using UnityEngine;

public class ActivatePipe : MonoBehaviour
{
    public GameObject ActivatePipeObject;
    private void OnTriggerEnter(Collider _collider)
    {
        if(_collider.CompareTag("HoldingPipe"))
        {
            ActivatePipeObject.SetActive(true);
            _collider.gameObject.SetActive(false);
            this.gameObject.SetActive(false);
        }
    }
}
