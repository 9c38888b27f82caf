using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Completes the level once the stone trigger calls reach the number of child stones, then points
/// the level arrow here each frame.
/// </summary>
public class TaskLevel3 : MonoBehaviour
{
    #region Private Callbacks

    private StoneScript[] _stones;  //Stones Script
    private int _count;             //Maintain Count

    #endregion

    #region Public Callbacks

    public UnityEvent LevelCompleteEffect; //Unity Event Associated

    #endregion

    private LevelScript _level;

    #region System Defined Methods

    void Awake()
    {
        // Needs a parent holding a LevelScript; Update dereferences _level every frame.
        _level = transform.parent.GetComponent<LevelScript>();
        _stones = GetComponentsInChildren<StoneScript>(); //Fetch List Of Stones Attach To Task Level 3
        for (int _i = 0; _i < _stones.Length; _i++) //Iterate Stones List
        {
            _stones[_i].StoneTriggered += IncrementCount; //Subscribe For Event
        }
    }

    #endregion

    #region Helper Functions

    void IncrementCount() //Helper To Subscriber
    {
        _count++; //Increment Count
        Debug.Log("Count: " + _count);
        // Only the call that reaches the stone count schedules the one-second invoke.
        if(_count == _stones.Length) //If Count is Equal To Length
        {
            // Invoke looks the method up by name, so renaming CompleteTask without updating this
            // string breaks completion.
            Invoke("CompleteTask", 1.0f); //Complete Task After One Second
        }
    }

    void CompleteTask()
    {
        LevelCompleteEffect.Invoke(); //Call Unity Event
        this.gameObject.SetActive(false);   //Deactivate This Game Object
    }

    #endregion

    void Update()
    {
        _level.Arrow.LookAt(transform);
    }
}
