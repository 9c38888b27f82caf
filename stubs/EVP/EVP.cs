// Stand-in of the EVP vehicle-physics asset, not the asset: the camera and audio components hold
// what the game sets on them, with no behaviour of their own.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public Transform targetFixedPosition;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

        [System.Serializable]
        public class SmoothFollowSettings
        {
            public float distance;
            public float height;
        }
    }

    public class VehicleAudio : MonoBehaviour
    {
    }
}
