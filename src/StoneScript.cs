using UnityEngine;

public class StoneScript : MonoBehaviour
{
    #region Member Variables

    /// <summary>
    /// Fires on the first trigger entry by any collider; no tag is checked.
    /// </summary>
    public System.Action StoneTriggered; //Notify Event to Subscriber On Boolean Change

    private bool _reported; //Maintains Whether This Stone Has Notified

    #endregion

    #region System Defined Methods

    private void OnTriggerEnter(Collider _collider)
    {
        // Each stone calls once, so leaving and re-entering does not raise the count again.
        if (StoneTriggered != null && !_reported)  //If There is an Action State associated with
        {
            _reported = true;
            StoneTriggered(); //Call The Subscribers
        }
    }

    #endregion
}
