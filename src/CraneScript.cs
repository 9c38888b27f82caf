/*
 * Controls a crane with two modes, driving and crane. Two buttons swap which control panel is
 * visible and which button sprite looks pressed. In crane mode, sliders set target x angles for
 * the arm, forearm and bucket. The top slider acts as a stick that steps the body's angle, and
 * each frame every part eases toward its target. Listeners are added on enable and removed on
 * disable.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraneScript : MonoBehaviour
{
    public GameObject Body;
    public GameObject Arm;
    public GameObject Bucket;
    public GameObject Object;
    public Slider ArmSlider;
    public Slider ForeArmSlider;
    public Slider BucketSlider;
    public Slider TopSlider;
    public AudioSource CraneMove;


    public GameObject ButtonParent;
    public Button Drive;
    public Button Crane;

    public Sprite NormalDrive;
    public Sprite NormalCrane;
    public Sprite PressedDrive;
    public Sprite PressedCrane;

    bool _driveControl;
    bool _craneControl;
    public GameObject DrivingControls;
    public GameObject CraneControls;
    public GameObject ControlButton;

    void ActivateControls()
    {
        // The two flags are always opposite. The first OnEnable call leaves drive mode on and
        // hides the crane controls; each mode shows only its own controls.
        _driveControl = !_driveControl;
        _craneControl = !_driveControl;
        CraneControls.SetActive(_craneControl);
        DrivingControls.SetActive(_driveControl);

        Drive.GetComponent<Image>().sprite = _driveControl ? PressedDrive : NormalDrive;
        Crane.GetComponent<Image>().sprite = _craneControl ? PressedCrane : NormalCrane;

    }
    /// <summary>
    /// Each button switches only into its own mode; pressing the active one leaves it.
    /// </summary>
    void DrivePressed()
    {
        if (!_driveControl)
        {
            ActivateControls();
        }
    }
    void CranePressed()
    {
        if (!_craneControl)
        {
            ActivateControls();
        }
    }
    private void OnEnable()
    {
        // The flags are not reset on disable, so each later enable switches away from whichever
        // mode was left active.
        ActivateControls();
        Drive.onClick.AddListener(DrivePressed);
        Crane.onClick.AddListener(CranePressed);

        TopSlider.onValueChanged.AddListener(TopValueChanged);
        ArmSlider.onValueChanged.AddListener(ArmValueChange);
        ForeArmSlider.onValueChanged.AddListener(ForeArmValueChange);
        BucketSlider.onValueChanged.AddListener(BucketValueChange);
    }
    float _targetArm;
    float _targetForeArm;
    float _targetBucket;
    float _targetTop;
    /// <summary>
    /// Start runs after the first OnEnable, so the targets stay zero until then and are taken from
    /// the slider values only once.
    /// </summary>
    private void Start()
    {
        _targetArm = ArmSlider.value;
        _targetBucket = BucketSlider.value;
        _targetForeArm = ForeArmSlider.value;
        _targetTop = TopSlider.value;
    }
    public void ForeArmValueChange(float value)
    {
        _targetForeArm = ForeArmSlider.value;

    }
    public void ArmValueChange(float value)
    {
        _targetArm = ArmSlider.value;
    }

    public void BucketValueChange(float value)
    {
        _targetBucket = BucketSlider.value;
    }

    /// <summary>
    /// Each change event steps the target by 5 degrees: negative values raise it, positive ones
    /// lower it, and zero leaves it alone. For example, events at -0.3 and then -0.6 add 10
    /// degrees.
    /// </summary>
    public void TopValueChanged(float value)
    {
        if (value < 0)
        {
            _targetTop +=5;
           
        }
        else if (value > 0)
        {
            _targetTop -=5;
        }
    }
    public void PointerUpFunction()
    {
        // Snapping back to zero makes the slider a spring-return control; the resulting zero event
        // changes nothing.
        TopSlider.value = 0;
    }

    void Update()
    {
        // ForeArmSlider's target turns Arm, and ArmSlider's target turns Object.
        Arm.transform.localRotation = Quaternion.Lerp(Arm.transform.localRotation, Quaternion.Euler(_targetForeArm, 0, 0), Time.deltaTime);
        Object.transform.localRotation = Quaternion.Lerp(Object.transform.localRotation, Quaternion.Euler(_targetArm, 0, 0), Time.deltaTime);
        Bucket.transform.localRotation = Quaternion.Lerp(Bucket.transform.localRotation, Quaternion.Euler(_targetBucket, 0, 0), Time.deltaTime);
        // Only x follows the top slider; y and z stay fixed at -90 degrees.
        Body.transform.localRotation = Quaternion.Lerp(Body.transform.localRotation, Quaternion.Euler(_targetTop, -90, -90), Time.deltaTime);


    }
    private void OnDisable()
    {
        Drive.onClick.RemoveListener(DrivePressed);
        Crane.onClick.RemoveListener(CranePressed);

        TopSlider.onValueChanged.RemoveListener(TopValueChanged);
        ArmSlider.onValueChanged.RemoveListener(ArmValueChange);
        ForeArmSlider.onValueChanged.RemoveListener(ForeArmValueChange);
        BucketSlider.onValueChanged.RemoveListener(BucketValueChange);
    }
}
