/*
 * Holds the camera targets and effect timings for a level. SetLevelCameraDetails takes the start
 * and end positions from the first two children, in that order, so the object needs at least two
 * children.
 */
using UnityEngine;

public class LevelCameraManagerScript : MonoBehaviour
{
    [HideInInspector]
    public Transform StartPosition, EndPosition;

    public Transform Target;
    public float StartEffectTime, EndEffectTime;

    public void SetLevelCameraDetails()
    {
        StartPosition = transform.GetChild(0);
        EndPosition = transform.GetChild(1);

    }
}
