/*
 * A button toggles a drill animation on this object. While drilling, each BrokenStone-tagged
 * object it touches is replaced by a row of eight spawned pieces and counted.
 */
using UnityEngine;
using UnityEngine.UI;

public class BreakStoneScript : MonoBehaviour
{
    public GameObject BrokenStone;

    public Button AnimateButton;
    public Sprite Normal;
    public Sprite Pressed;

    /// <summary>
    /// The drill state, shared by the button handler and the trigger check.
    /// </summary>
    private bool _animate;
    private int _count;
    private Animator _animator;
    private MeshCollider _meshCollider;

    void ButtonPressed()
    {
        _animate = !_animate;
        _animator.SetBool("Drill", _animate);
        // The collider is a trigger only while drilling, so it passes through objects then instead
        // of blocking them.
        _meshCollider.isTrigger = _animate;
        if (_animate)
        {
            AnimateButton.GetComponent<Image>().sprite = Pressed;
        }
        else
        {
            AnimateButton.GetComponent<Image>().sprite = Normal;
        }
    }
    void Awake()
    {
        _animator = GetComponent<Animator>();
        // The listener is added once in Awake, so AnimateButton must be assigned before this
        // object wakes.
        AnimateButton.onClick.AddListener(ButtonPressed);
        _meshCollider = GetComponent<MeshCollider>();
    }
    private void OnTriggerEnter(Collider _collider)
    {
        if(_collider.CompareTag("BrokenStone") && _animate)
        {
            // Pieces spawn at height 3 along z, from the stone's z to z+3.5 in steps of 0.5.
            Instantiate(BrokenStone, new Vector3(_collider.transform.position.x, 3f, _collider.transform.position.z ), Quaternion.identity);
            Instantiate(BrokenStone, new Vector3(_collider.transform.position.x, 3f, _collider.transform.position.z + 0.5f), Quaternion.identity);
            Instantiate(BrokenStone, new Vector3(_collider.transform.position.x, 3f, _collider.transform.position.z + 1f), Quaternion.identity);
            Instantiate(BrokenStone, new Vector3(_collider.transform.position.x, 3f, _collider.transform.position.z + 1.5f), Quaternion.identity);
            Instantiate(BrokenStone, new Vector3(_collider.transform.position.x, 3f, _collider.transform.position.z + 2f), Quaternion.identity);
            Instantiate(BrokenStone, new Vector3(_collider.transform.position.x, 3f, _collider.transform.position.z + 2.5f), Quaternion.identity);
            Instantiate(BrokenStone, new Vector3(_collider.transform.position.x, 3f, _collider.transform.position.z + 3f), Quaternion.identity);
            Instantiate(BrokenStone, new Vector3(_collider.transform.position.x, 3f, _collider.transform.position.z + 3.5f), Quaternion.identity);
            // Hiding the stone keeps the same stone from triggering again while it stays hidden.
            _collider.gameObject.SetActive(false);
            _count++;
        }
        // This is checked on every trigger entry, so from the fifth broken stone on, each later
        // entry logs again.
        if(_count>4)
        {
            Debug.Log("Task Completed");
        }
    }
}
