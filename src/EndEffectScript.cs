/*
 * Reveals Objects one by one each time it is enabled: the first after one second, the rest half a
 * second apart, so three objects appear at 1, 1.5 and 2 s.
 */
using UnityEngine;

public class EndEffectScript : MonoBehaviour
{
    public GameObject[] Objects;
    int _count;
    private void OnEnable()
    {
        _count = 0;

        Invoke("ShowNextObject", 1f);
    }
    void ShowNextObject()
    {
        
        if (_count < Objects.Length)
        {
            Objects[_count].SetActive(true);
            _count +=1;
            Invoke("ShowNextObject", .5f);
        }
        else
        {
            CancelInvoke();
        }
        
    }
}
