using UnityEngine;

public class RotateSpaceStationScript : MonoBehaviour
{
    #region System Defined Methods

    private void Update()
    {
        // Speed is tied to frame rate: at 60 fps this is 60 degrees per second, at 30 fps 30.
        transform.Rotate(0.0f, 0.0f, 1.0f); //Rotate One Degree Per Frame
    }

    #endregion
}
