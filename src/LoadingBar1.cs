using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingBar1 : MonoBehaviour
{
    float value;

    public Image loadingSlider;
    public GameObject ContinueBtn;
    public GameObject ProgressBarPanel;
    public string SceneName;

    /*LOADING ASYNC GAME SCREEN*/
    public void ContinueBtnPressed()
    {
        // Hiding the button stops a second press from starting another load.
        ContinueBtn.SetActive(false);
        ProgressBarPanel.SetActive(true);
        StartCoroutine(loadAsync(SceneName));
    }

    /* Asynchronously load the level such that we can view the loading progress while the level is being loaded
     */
    IEnumerator loadAsync(string levelName)
    {
        yield return new WaitForSeconds(0.1f);
        
        AsyncOperation operation = SceneManager.LoadSceneAsync(levelName);
        while (!operation.isDone)
        {
            // progress and fillAmount both span 0 to 1, so no scaling is needed.
            loadingSlider.fillAmount = operation.progress;
            // Yielding a bool just waits one frame; its value is ignored.
            yield return operation.isDone;
        }
    }
}
