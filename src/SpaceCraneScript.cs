using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggles between drive and crane panels and eases the three crane joints toward their slider
/// angles.
/// </summary>
public class SpaceCraneScript : MonoBehaviour
{
    #region Member Variables

    public GameObject Arm;      //Arm Part Object
    public GameObject ForeArm;  //ForeArm Part Object
    public GameObject Bucket;   //Bucket Part Object
    public Slider ArmSlider;    //Slider To Adjust Arm Rotation
    public Slider ForeArmSlider;//Slider To Adjust FoeArm Rotation
    public Slider BucketSlider; //Slider To Adjust Bucket Rotation
    public Button Drive;        //Button To Control Driving Controls
    public Button Crane;        //Button To Control Crane Controls
    public Sprite NormalDrive;  //Driving Normal State Icon
    public Sprite NormalCrane;  //Crane Normal State Icon
    public Sprite PressedDrive; //Driving Pressed State Icon
    public Sprite PressedCrane; //Crane Pressed State Icon
    public GameObject DrivingControls; //Driving Controls UI
    public GameObject CraneControls;   //Crane Controls UI

    #endregion

    #region Private Members

    private bool _driveControl; //Maintaining Driving Controls Active
    private bool _craneControl; //Maintaining Crane Controls Active
    private float _arm;     //Maintains Arm Rotation
    private float _foreArm; //Maintains ForeArm Rotation
    private float _bucket;  //Maintains Bucket Rotation

    #endregion

    #region System Defined Methods

    void Awake()
    {
        ArmSlider.gameObject.SetActive(true);       //Activate UI
        BucketSlider.gameObject.SetActive(true);    //Activate UI
        ForeArmSlider.gameObject.SetActive(true);   //Activate UI
        // Seeding the targets from the sliders keeps the joints still on the first frame until a
        // slider moves.
        _arm = ArmSlider.value;         //Assign As Reference to Keep Maintain Rotation
        _foreArm = ForeArmSlider.value; //Assign As Reference to Keep Maintain Rotation
        _bucket = BucketSlider.value;   //Assign As Reference to Keep Maintain Rotation
        // _driveControl starts false, so this first toggle opens in drive mode with the crane
        // panel hidden.
        ActivateControls();
        // Each button switches only into its own mode; pressing the active one leaves it.
        Drive.onClick.AddListener(DrivePressed); //Subscribe For Event Listener
        Crane.onClick.AddListener(CranePressed); //Subscribe For Event Listener
    }

    #endregion

    #region Helper Methods

    void ActivateControls()
    {
        _driveControl = !_driveControl; //Toggle
        _craneControl = !_driveControl; //Toggle
        // Each mode shows only its own controls.
        CraneControls.SetActive(_craneControl); //Controls UI State
        DrivingControls.SetActive(_driveControl); //Controls UI State
        Drive.GetComponent<Image>().sprite = _driveControl ? PressedDrive : NormalDrive; //States
        Crane.GetComponent<Image>().sprite = _craneControl ? PressedCrane : NormalCrane; //States
    }
    void DrivePressed()
    {
        if (!_driveControl) { ActivateControls(); } //Only Switch Into Drive Mode
    }
    void CranePressed()
    {
        if (!_craneControl) { ActivateControls(); } //Only Switch Into Crane Mode
    }

    #endregion

    #region Subscribe Methods

    private void OnValuechangeArm(float _value)
    {
        _arm = ArmSlider.value; //Update Value On Change
    }
    private void OnValuechangeForeArm(float _value)
    {
        _foreArm = ForeArmSlider.value; //Update Value On Change
    }
    private void OnValuechangeBucket(float _value)
    {
        _bucket = BucketSlider.value; //Update Value On Change
    }

    #endregion

    #region System Defined Methods

    void Start()
    {
        // Listeners are added in Start, after Awake has read the initial slider values.
        ArmSlider.onValueChanged.AddListener(OnValuechangeArm);         //Subscribe Event Listener
        ForeArmSlider.onValueChanged.AddListener(OnValuechangeForeArm); //Subscribe Event Listener
        BucketSlider.onValueChanged.AddListener(OnValuechangeBucket);   //Subscribe Event Listener
    }

    void Update()
    {
        // The lerp factor is Time.deltaTime, so the joint covers about 1/60 of the remaining angle
        // per frame at 60 fps and eases toward the target without ever quite reaching it.
        Arm.transform.localRotation = Quaternion.Lerp(Arm.transform.localRotation, Quaternion.Euler(_arm, 0.0f, 0.0f), Time.deltaTime); //Frame Rate Independent Rotation
        ForeArm.transform.localRotation = Quaternion.Lerp(ForeArm.transform.localRotation, Quaternion.Euler(_foreArm, 0.0f, 0.0f), Time.deltaTime); //Frame Rate Independent Rotation
        Bucket.transform.localRotation = Quaternion.Lerp(Bucket.transform.localRotation, Quaternion.Euler(_bucket, 0.0f, 0.0f), Time.deltaTime); //Frame Rate Independent Rotation
    }

    #endregion
}
