/*
 * Runs a level's pipe sequence: the PipeScript children are shown one at a time, and each
 * PipeTriggered event moves on to the next. After the last one it waits a second and raises
 * LevelCompleteEffect. Meanwhile the parent level's Arrow is kept pointed at the current pipe.
 */
using UnityEngine;
using UnityEngine.Events;

public class PipeManager : MonoBehaviour
{


    PipeScript[] Pipes;
    int _index;
    PipeScript _currentPipe;
    public UnityEvent LevelCompleteEffect;



    private LevelScript _level;


    private void Awake()
    {
        _level = transform.parent.GetComponent<LevelScript>();
    }
    // Use this for initialization
    void Start ()
    {
        // The pipes are gathered before any is deactivated. GetComponentsInChildren skips inactive
        // children by default, so the array is kept rather than looked up again.
        Pipes = GetComponentsInChildren<PipeScript>();

        if (Pipes == null)
            return;


        for (int i = 0; i < Pipes.Length; i++)
        {
            Pipes[i].gameObject.SetActive(false);
        }

        _index = 0;

        SetActivePipe(Pipes[_index]);

    }

    void SetActivePipe(PipeScript _current)
    {
        // Unsubscribing the old pipe keeps a hidden pipe from advancing the sequence.
        if (_currentPipe != null)
        {
            _currentPipe.gameObject.SetActive(false);
            _currentPipe.PipeTriggered -= ActivatePipe;
        }
        _currentPipe = _current;
        _currentPipe.PipeTriggered += ActivatePipe;
        _currentPipe.gameObject.SetActive(true);
    }

    void ActivatePipe()
    {
        _index++;

        // With 3 pipes, the third trigger makes _index 3. That hides the last pipe and schedules
        // the completion effect after 1 second.
        if (_index >= Pipes.Length)
        {
            _currentPipe.gameObject.SetActive(false);
            _currentPipe.PipeTriggered -= ActivatePipe;

            Invoke("RaiseLevelCompleteEffect", 1);

            return;
        }

        SetActivePipe(Pipes[_index]);





    }

    void RaiseLevelCompleteEffect()
    {
        if (LevelCompleteEffect != null)
            LevelCompleteEffect.Invoke();
    }

    private void Update()
    {
        if (_currentPipe)
        {
            // Reads Arrow from the LevelScript on the parent, found in Awake, so this object must
            // sit directly under a level.
            _level.Arrow.LookAt(_currentPipe.transform);
        }
    }
}
