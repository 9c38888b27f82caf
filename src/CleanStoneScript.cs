/*
 * Counts stones that report a trigger. Near completion it points the level arrow at a parking
 * marker instead of this area and reveals the extra stones.
 */
using UnityEngine;

public class CleanStoneScript : MonoBehaviour
{
     public GameObject ParkingPointer;
    StoneScript[] _stones;
    int _count;
    LevelScript _level;
    Transform _target;
    public GameObject Stones;

    private void Awake()
    {
        _level = transform.parent.GetComponent<LevelScript>();
        _stones = GetComponentsInChildren<StoneScript>();
        _target = transform;   
        foreach (StoneScript _stone in _stones)
        {
            _stone.StoneTriggered += IncrementCount;

        }

    }
    void IncrementCount()
    {
        _count += 1;
        // With 25 stones the switch happens at the 15th report, and every later report repeats it.
        if (_count >= _stones.Length - 10)
        {
            _target = ParkingPointer.transform;
            ParkingPointer.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(false);
            Stones.SetActive(true);
        }
    }

    void Update()
    {
        if(_target)
        _level.Arrow.LookAt(_target);
    }

}
