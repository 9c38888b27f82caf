/*
 * Holds one level's settings. SetLevelValues replaces StartPosition with the object's first child.
 */
using UnityEngine;

public class LevelScript : MonoBehaviour
{
    public string LevelObjective;
    public int LevelTime;
    public int LevelVehicle;
    public Transform StartPosition, Arrow;

    public void SetLevelValues()
    {
        StartPosition = transform.GetChild(0);
    }
}
