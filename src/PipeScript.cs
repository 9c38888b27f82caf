using UnityEngine;

/// <summary>
/// Raises PipeTriggered when a collider tagged MatchingTag enters, then toggles the two optional
/// objects.
/// </summary>
public class PipeScript : MonoBehaviour
{
    #region Member Variables

    public System.Action PipeTriggered; //Delegate Function To Notify Event Has Triggered
    public string MatchingTag;          //String Variable To Maintain Collider's Tag Names
    public UnityEngine.GameObject ActiveObject;     //GameObject To Activate Under This Script
    public UnityEngine.GameObject DeactivateObject; //GameObject To De-Activate Under This Script

    #endregion

    #region System Defined Methods

    private void OnTriggerEnter(Collider _collider)
    {
        // With no subscriber the whole branch is skipped, so ActiveObject and DeactivateObject
        // stay unchanged too.
        if (_collider.CompareTag(MatchingTag) && PipeTriggered != null) //Check Validation
        {
            // Subscribers run before the objects are toggled, so they still see the old active
            // states.
            PipeTriggered(); //Notify Delegate
            if(ActiveObject) //If Game Object is not Null
            {
                ActiveObject.SetActive(true); //Set It Active
            }
            if (DeactivateObject) //If Game Object is not Null
            {
                DeactivateObject.SetActive(false); //Set It Deactive
            }
        }
    }

    #endregion
}
