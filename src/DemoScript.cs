using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DemoScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartRandomization();
    }

    /// <summary>
    /// Stops any pending rotation first, so a second coroutine does not run beside it.
    /// </summary>
    void StartRandomization()
    {
        AllGameIcons.instance.StopChangingIcons();
        AllGameIcons.instance.ChangeRandomIcons();
    }
    void StopRandomization()
    {
        AllGameIcons.instance.StopChangingIcons();

    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
