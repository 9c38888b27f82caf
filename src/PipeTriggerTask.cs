using UnityEngine;

/// <summary>
/// One-shot task: the first Claw contact reveals SelectedPipe and hides this trigger so it cannot
/// fire again.
/// </summary>
public class PipeTriggerTask : MonoBehaviour
{
    #region Member Variables

    public GameObject SelectedPipe; //Game Object To Maintain Current Selected Pipe

    #endregion

    #region System Defined Methods

    private void OnTriggerEnter(Collider _collider)
    {
        if (_collider.CompareTag("Claw"))   //If Collision With Claw Detected
        {
            // SelectedPipe must be assigned, or this throws on the first Claw contact.
            SelectedPipe.SetActive(true);   //Set It Active
            this.gameObject.SetActive(false);   //Deactivate This Task Object
        }
    }

    #endregion
}
