/*
 * Parents any collider tagged "LiftPanel" that enters this trigger to this object, so its
 * transform follows this one.
 */
using UnityEngine;

public class LiftPanelScript : MonoBehaviour
{
    void OnTriggerEnter(Collider _collider)
    {
        if(_collider.CompareTag("LiftPanel"))
        {
            _collider.transform.SetParent(transform);


        }
    }
}
