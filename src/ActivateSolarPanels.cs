/*
 * Enabling hides DeActivateObject and shows every ActivateObject entry; disabling hides those
 * entries again but leaves DeActivateObject hidden.
 */
using UnityEngine;

public class ActivateSolarPanels : MonoBehaviour
{
    public GameObject[] ActivateObject;
    public GameObject DeActivateObject;

    private void OnEnable()
    {
        DeActivateObject.SetActive(false);
        for (int i =0; i<ActivateObject.Length; i++)
        {
            ActivateObject[i].SetActive(true);
        }
    }
    private void OnDisable()
    {
        for (int i = 0; i < ActivateObject.Length; i++)
        {
            ActivateObject[i].SetActive(false);
        } 
    }
}
