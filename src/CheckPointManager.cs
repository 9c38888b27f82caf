/*
 * Leads the player through the child checkpoint rings in order. Only the current ring is shown and
 * subscribed, and a trigger on it moves on to the next ring. Two seconds after the last ring,
 * LevelCompleteEffect fires. Meanwhile the level's arrow points at the current ring.
 */
using UnityEngine;
using UnityEngine.Events;

public class CheckPointManager : MonoBehaviour
{

    public CheckScript[] CheckPointArray;
    int _activated;
    CheckScript _currentCheckPoint;
    LevelScript _level;

    public UnityEvent LevelCompleteEffect;

    private void Awake()
    {
        _level = transform.parent.GetComponent<LevelScript>();
    }
    void Start()
    {
        // Only active children are found, so the rings must be enabled in the scene; they are
        // hidden just after this.
        CheckPointArray = GetComponentsInChildren<CheckScript>();

        if (CheckPointArray == null)
        {

            return;
        }

        for (int i = 0; i < CheckPointArray.Length; i++)
        {
            CheckPointArray[i].gameObject.SetActive(false);
        }

        _activated = 0;
        SetActiveRing(CheckPointArray[_activated]);
    }
    void SetActiveRing(CheckScript _checkpoint)
    {
        if (_currentCheckPoint != null)
        {
            _currentCheckPoint.gameObject.SetActive(false);
            // Unsubscribing the old ring keeps a stale trigger from advancing the count.
            _currentCheckPoint.CheckPointActivate -= ActivateCheckPoint;
        }
            
        _currentCheckPoint = _checkpoint;
        _currentCheckPoint.CheckPointActivate += ActivateCheckPoint;
        _currentCheckPoint.gameObject.SetActive(true);
        
    }
    void ActivateCheckPoint()
    {
        _activated +=1;
        // With three rings, the third hit brings _activated to 3 and ends the sequence.
        if (_activated >= CheckPointArray.Length)
        {
            _currentCheckPoint.gameObject.SetActive(false);
            _currentCheckPoint.CheckPointActivate -= ActivateCheckPoint;
            Invoke("RaiseLevelCompleteEffect", 2f);
            return;
           
        }
        SetActiveRing(CheckPointArray[_activated]);


    }

    void RaiseLevelCompleteEffect()
    {

        if (LevelCompleteEffect != null)
        {
            LevelCompleteEffect.Invoke();
        }
    }
    void Update()
    {
        if(_currentCheckPoint)
        _level.Arrow.LookAt(_currentCheckPoint.transform);
    }
}
