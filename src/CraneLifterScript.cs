/*
 * Moves a crane magnet up and down to the height set by a UI slider, easing toward it each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CraneLifterScript : MonoBehaviour
{
    public Slider Magnet;
    public GameObject MagnetGameObject;
    float _targetMagnet;

    private void OnEnable()
    {
        Magnet.gameObject.SetActive(true);
        Magnet.onValueChanged.AddListener(OnValueChangeMagnet);
        _targetMagnet = Magnet.value;
    }
    private void OnDisable()
    {
        Magnet.onValueChanged.RemoveListener(OnValueChangeMagnet);
    }
    void OnValueChangeMagnet(float _value)
    {
        _targetMagnet = _value;
    }
    void Update()
    {
        // Only local y changes; x and z are copied back, so the magnet keeps its horizontal
        // position.
        MagnetGameObject.transform.localPosition = Vector3.Lerp(MagnetGameObject.transform.localPosition, new Vector3(MagnetGameObject.transform.localPosition.x, _targetMagnet, MagnetGameObject.transform.localPosition.z), Time.deltaTime);
    }
}
