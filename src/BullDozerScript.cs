/*
 * Drives a bulldozer's arm and bucket from two UI sliders. Enabling shows the sliders, copies
 * their current values into the target angles and subscribes to changes; each frame both parts
 * ease toward their targets as x-axis rotations.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class BullDozerScript : MonoBehaviour
{
    public GameObject Arm;
    public GameObject Bucket;

    public Slider LiftSlider;
    public Slider BucketSlider;
    private float Buckettarget;
    private float Armtarget;
    public AudioSource Source;

    private void OnEnable()
    {
        LiftSlider.gameObject.SetActive(true);
        BucketSlider.gameObject.SetActive(true);
        Buckettarget = BucketSlider.value;
        Armtarget = LiftSlider.value;
        LiftSlider.onValueChanged.AddListener(LiftSliderFunction);
        BucketSlider.onValueChanged.AddListener(BucketSliderFunction);
    }
    void Update()
    {
        // Lerping from the current rotation by deltaTime closes a fixed share of the remaining gap
        // each frame, so motion slows near the target; at 60 fps that share is about 1.7% per
        // frame.
        Bucket.transform.localRotation = Quaternion.Lerp(Bucket.transform.localRotation, Quaternion.Euler(Buckettarget, 0, 0), Time.deltaTime);
        Arm.transform.localRotation = Quaternion.Lerp(Arm.transform.localRotation, Quaternion.Euler(Armtarget, 0, 0), Time.deltaTime );
    }


    public void BucketSliderFunction(float value)
    {
        Buckettarget = BucketSlider.value;

    }
    public void LiftSliderFunction(float value)
    {
        Armtarget = LiftSlider.value;
    }
}
