using UnityEngine;

[System.Serializable]
public class VehicleCameraSetting
{
    public float Height;
    public float Distance;
}
/// <summary>
/// Holds the held-button input flags and swaps the active vehicle, camera target and control panel
/// by index.
/// </summary>
public class VManagerScript : MonoBehaviour
{
    #region Member Variables

    /// <summary>
    /// Each flag stays true from the press call to the matching release call, or until ResetInput.
    /// </summary>
    public bool _forward;
    public bool _reverse;
    public bool _left;
    public bool _right;
    public bool _brake;

    public GameObject[] Vehicles;               //Vehicles Available In The Game
    public Transform[] FixedCameraTargets;      //Gameobject To Control Camera Fixed Position
    /// <summary>
    /// SetUpVehicle takes its index as an argument and does not write this field.
    /// </summary>
    public int ActivatedVehicle;                
    public EVP.VehicleCameraController VCamera;     //Camera Control Script
    public VehicleCameraSetting[] CameraDistance; //Setting For Camera

    public GameObject[] ControlPanels;          //Control Panels For Driving And Crane

    #endregion

    #region System Defined Methods

    private void Awake()
    {
       
    }

    #endregion

    #region Driving methods
    public void ForwardPressed() //Forward Method Called
    {
        _forward = true; //Flag
    }
    public void ReversePressed() //Reverse Method Called
    {
        _reverse = true; //Flag
    }
    public void BrakePressed() //Brake Method Called
    {
        _brake = true; //Flag
    }
    public void LeftPressed() //Left Method Called
    {
        _left = true; //Flag
    }
    public void RightPressed() //Right Method Called
    {
        _right = true; //Flag
    }
    public void ForwardReleased() //Forward Released 
    {
        _forward = false; //Flag
    }
    public void ReverseReleased() //Reverse Released
    {
        _reverse = false; //Flag
    }
    public void BrakeReleased() //Brake Released
    {
        _brake = false; //Flag
    }
    public void LeftReleased() //Left Released
    {
        _left = false; //Flag
    }
    public void RightReleased() //Right Released
    {
        _right = false; //Flag
    }

    #endregion

    #region HelperMethods
    
    /// <summary>
    /// Vehicles, FixedCameraTargets and CameraDistance are all indexed by _index, so all three must
    /// have an entry at that index.
    /// </summary>
    public GameObject SetUpVehicle(int _index)
    {
        for(int _i = 0; _i < Vehicles.Length;_i++) //Iterate Vehicles
        {
            if(_i == _index) //If the Index Represents 
            {
                Vehicles[_index].SetActive(true);   //Activate The Representing Vehicle
            }
            else
            {
                Vehicles[_i].SetActive(false);      //Deactivate
            }
        }
        SetUpCameraTarget(_index); //Set Up CameraFocussing Position
        // Index 0 and any index above 6 leave the control panels as they are.
        switch(_index)
        {
            case 1:
                // Vehicle index and panel index differ, e.g. vehicle 5 uses panel 4 and vehicle 6
                // uses panel 3.
                ActivatebyIndexControls(0); //Activate Controls By Index
                break;
            case 2:
                ActivatebyIndexControls(1); //Activate Controls By Index
                // Repeats the activation ActivatebyIndexControls just made; the panel ends up
                // active either way.
                ControlPanels[1].SetActive(true); //But Set It To Default Controls As This has Direction
                break;
            case 3:
                ActivatebyIndexControls(2); //Activate Controls By Index
                ControlPanels[2].SetActive(true); //But Set It To Default Controls As This has Direction
                break;
            case 4:
                ActivatebyIndexControls(1); //Activate Controls By Index
                ControlPanels[1].SetActive(true); //But Set It To Default Controls As This has Direction
                break;
            case 5:
                ActivatebyIndexControls(4); //Activate Controls By Index
                ControlPanels[4].SetActive(true); //But Set It To Default Controls As This has Direction
                break;
            case 6:
                ActivatebyIndexControls(3); //Activate Controls By Index
                ControlPanels[3].SetActive(true); //But Set It To Default Controls As This has Direction
                break;
            default:
                break;
        }
        return Vehicles[_index]; //Return Reference of Vehicle
    }

    private void SetUpCameraTarget(int _index)
    {
        VCamera.target = Vehicles[_index].transform; //Set Target
        VCamera.targetFixedPosition = FixedCameraTargets[_index]; //Set Target Position
        VCamera.smoothFollowSettings.distance = CameraDistance[_index].Distance; //Set Camera Distance
        VCamera.smoothFollowSettings.height = CameraDistance[_index].Height; //Set Camera Height
    }

    private void ActivatebyIndexControls(int _index) //Hierarchy For Controls
    {
        for(int _i = 0; _i < ControlPanels.Length; _i++) //Iterate Controls List
        {
            if(_index == _i) //If the Index Represent That Control
            {
                ControlPanels[_i].SetActive(true); //Activate
            }
            else
            {
                ControlPanels[_i].SetActive(false); //Deactivate
            }
        }
    }

    /// <summary>
    /// Clears all held inputs, e.g. when a release event is missed.
    /// </summary>
    public void ResetInput()
    {
        _brake = false;
        _forward = false;
        _left = false;
        _right = false;
        _reverse = false;
    }

    #endregion
}
