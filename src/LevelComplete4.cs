/*
 * Completes the level when a collider carrying Tag enters this trigger. One second later it
 * freezes the vehicle's physics, plays the stones animation and raises LevelCompleteSuccess.
 */
using UnityEngine;
using UnityEngine.Events;

public class LevelComplete4 : MonoBehaviour
{
    public GameObject Vehicle, Stones;

    public Animator Animation;

    private bool _levelComplete;

    public UnityEvent LevelCompleteSuccess;
    public GameObject StonesDummy;
    public string Tag;

    /// <summary>
    /// The first collider with the matching tag disables this trigger, so only its contact counts.
    /// </summary>
    private void OnTriggerEnter(Collider _collider)
    {
        if (_collider.CompareTag(Tag))
        {
           
            // Invoke looks up CompleteLevel by its string name, so the method must keep that name.
            Invoke("CompleteLevel", 1);

            GetComponent<BoxCollider>().enabled = false;
            StonesDummy.SetActive(false);
        }


    }

    private void CompleteLevel()
    {
        // Making the vehicle kinematic stops physics from moving it while the animation plays.
        Vehicle.GetComponent<Rigidbody>().isKinematic = true;
        Animation.enabled = true;
        Stones.SetActive(true);
        Animation.SetBool("Animate", true);

        LevelCompleteSuccess.Invoke();


    }

   
}
