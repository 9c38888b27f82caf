/*
 * Moves the camera in a loop during loading: every 3 seconds it picks the next transform in
 * LerpTargets, wrapping to the first after the last. Each physics step it eases toward that target
 * while facing LookAtTarget.
 */
using UnityEngine;

public class LerpCameraEffectsLoading : MonoBehaviour
{
    public Transform[] LerpTargets;
    public Transform LookAtTarget;
    public Camera MainCamera;

    private int _index;
    private bool _lerp;
    private Transform TargetTransform;

    // Use this for initialization
    void Awake()
    {
        MainCamera.transform.position = LookAtTarget.position;
        _index = 0;
        _lerp = true;
        TargetTransform = LerpTargets[_index];

        Invoke("NextLerpTarget",3);
    }

    private void NextLerpTarget()
    {
        // This is true only at the last index. With 3 targets the order is 0, 1, 2, 0, and so on.
        if (_index > LerpTargets.Length - 2)
        {
            _index = 0;
            TargetTransform = LerpTargets[_index];
            Invoke("NextLerpTarget", 3);
        }
        else
        {
            _index++;
            TargetTransform = LerpTargets[_index];
            Invoke("NextLerpTarget", 3);
        }
    }

    private void FixedUpdate()
    {
        if (_lerp)
        {
            // Each step covers 1% of the remaining distance, so the camera slows as it nears the
            // target and never lands exactly on it.
            MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position, TargetTransform.position, 0.01f);
            MainCamera.transform.LookAt(LookAtTarget);
        }

    }
}
