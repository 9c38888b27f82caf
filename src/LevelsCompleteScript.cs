/*
 * Icon reshuffling on AllGameIcons runs while this object stays enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsCompleteScript : MonoBehaviour
{
	void OnEnable()
	{
        AllGameIcons.instance.ChangeRandomIcons();
    }
	void OnDisable()
	{
        AllGameIcons.instance.StopChangingIcons();
    }
}
