/*
 * Logs and fires CheckpointActivated whenever anything enters this trigger; the collider itself is
 * never inspected.
 */
using UnityEngine;
using System;
public class Checkpoint : MonoBehaviour
{
    public Action CheckpointActivated;

    private void OnTriggerEnter()
    {
        Debug.Log("Activate");
        if (CheckpointActivated != null)
        {
            CheckpointActivated.Invoke();
        }
    }
}
