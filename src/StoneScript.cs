using UnityEngine;

public class StoneScript : MonoBehaviour
{
    #region Member Variables

    /// <summary>
    /// Fires on every trigger entry by any collider; no tag is checked.
    /// </summary>
    public System.Action Delegate_Function; //Notify Event to Subscriber On Boolean Change

    #endregion

    #region System Defined Methods

    private void OnTriggerEnter(Collider _collider)
    {
        // Each stone can call more than once, e.g. when it leaves and re-enters, so one stone can
        // raise the count several times.
        if (Delegate_Function != null)  //If There is an Action State associated with
        {
            Delegate_Function(); //Call The Subscribers
        }
    }

    #endregion
}
