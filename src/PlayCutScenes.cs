/*
 * Plays a fixed sequence of six cut-scene panels, the first six children of this object, then
 * returns to the Menu scene. Each step hides the previous child, shows the next, and schedules the
 * following step with Invoke, so child order in the hierarchy sets scene order. Both the timed end
 * and SkipCutScene clear the first-story flag, save, restore the sleep timeout and load Menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayCutScenes : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Keeps the screen awake while the cut scenes play; both exit paths set it back to the
        // system setting.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        CallScene1();
    }

    void CallScene1()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        Invoke("CallScene2", 38f);
    }

    void CallScene2()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(true);
        Invoke("CallScene3", 30f);
    }

    void CallScene3()
    {
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(true);
        Invoke("CallScene4", 46f);
    }

    void CallScene4()
    {
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(true);
        Invoke("CallScene5", 39f);
    }

    void CallScene5()
    {
        transform.GetChild(3).gameObject.SetActive(false);
        transform.GetChild(4).gameObject.SetActive(true);
        Invoke("CallScene6", 48f);
    }

    void CallScene6()
    {
        transform.GetChild(4).gameObject.SetActive(false);
        transform.GetChild(5).gameObject.SetActive(true);
        // The last panel stays up for 133 seconds, so the whole sequence runs 334 seconds when not
        // skipped.
        Invoke("EndScene", 133f);
    }

    void EndScene()
    {
        GlobalVariables.loadStoryScreen = true;
        GlobalVariables.firstStoryMode = false;
        GlobalVariables.Save2();
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        SceneManager.LoadScene("Menu");
    }

    public void SkipCutScene()
    {
        GlobalVariables.firstStoryMode = false;
        GlobalVariables.Save2();
        GlobalVariables.loadStoryScreen = true;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        SceneManager.LoadScene("Menu");
    }
}
