/*
 * Turns the object one degree about local z every frame, so speed follows frame rate.
 */
using UnityEngine;

public class ClockWiseRotation : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, 1));
    }
}
