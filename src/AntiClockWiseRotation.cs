/*
 * Turns this object one degree about its local z axis every frame.
 */
using UnityEngine;

public class AntiClockWiseRotation : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(new Vector3(0f, 0f, -1f));
    }
}
