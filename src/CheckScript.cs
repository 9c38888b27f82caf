/*
 * Fires CheckPointActivate whenever any collider enters this object's trigger, with no filtering.
 */
using UnityEngine;
public class CheckScript : MonoBehaviour
{
    public System.Action CheckPointActivate;

        private void OnTriggerEnter(Collider other)
    {
        if (CheckPointActivate != null)
        {
            CheckPointActivate.Invoke();
        }
    }
}
