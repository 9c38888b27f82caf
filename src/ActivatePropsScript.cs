/*
 * Each time this object is enabled, every object in Props is switched on.
 */
using UnityEngine;

public class ActivatePropsScript : MonoBehaviour
{
    public GameObject[]     Props;

	void OnEnable()
	{
        for (int i=0;i< Props.Length;i++)
        {
            Props[i].SetActive(true);
        }
    }
}
