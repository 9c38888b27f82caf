/*
 * Sets the Animator's Animate flag each time this object is enabled.
 */
using UnityEngine;

public class AnimateLoadingSceneCaterPiller : MonoBehaviour
{
     private void OnEnable()
    {
        GetComponent<Animator>().SetBool("Animate", true);
    }
}
