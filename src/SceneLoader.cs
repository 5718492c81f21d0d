/*
 * Loads scenes either directly or behind a progress bar. The Splash scene starts the bar load of
 * Menu by itself. LoadScene spawns the loading UI under this object, waits a second, then loads
 * the scene with activation held back. Each frame it moves the bar mask and updates the percentage
 * text until the load is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    AsyncOperation ao;
    public GameObject loadingUI;
    private RectTransform loadingMask;
    private Text loadingPerc;
    // Start is called before the first frame update
    void Start()
    {
        // Only the Splash scene moves on by itself; other scenes wait for a call.
        if (SceneManager.GetActiveScene().name == "Splash") {
            LoadWait("Menu");
        }
    }
    public void LoadWait(string _scene) {
        StartCoroutine(LoadScene(_scene));
    }
    public void Load( string sceneName ) {
        //Loading a scene/level
        if( !SceneManager.GetSceneByName( sceneName ).isLoaded )
            SceneManager.LoadSceneAsync( sceneName, LoadSceneMode.Single );
    }
 
    //For unloading scenes/levels
    public void Unload( string sceneName ) {
        //Unloading a scene/level
        if( SceneManager.GetSceneByName( sceneName ).isLoaded )
            SceneManager.UnloadSceneAsync( sceneName );
    }

     public IEnumerator LoadScene(string scene) {
        GameObject loadingInstance = Instantiate(loadingUI, Vector2.zero, Quaternion.identity);
        loadingInstance.transform.SetParent(transform);
        loadingInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 20f);
        loadingInstance.transform.localScale = Vector3.one;
        loadingMask = loadingInstance.transform.Find("Loading Mask").Find("Bar").GetComponent<RectTransform>();
        // The bar is re-parented to its own mask, which it already sits under, so its
        // anchoredPosition is relative to the mask.
        loadingMask.transform.SetParent(loadingInstance.transform.Find("Loading Mask"));
        loadingPerc = loadingInstance.transform.Find("_loadingPerc").GetComponent<Text>();

        yield return new WaitForSeconds(1f);
        ao = SceneManager.LoadSceneAsync(scene);
        // With activation held, Unity stops progress at 0.9 and isDone stays false until
        // activation is allowed.
        ao.allowSceneActivation = false;
        while(!ao.isDone) {
            if (ao.progress == 0.9f) {
                ao.allowSceneActivation = true;
            }
            // Rescales 0–0.9 to 0–100, so a progress of 0.45 shows 50%.
            float loading = (ao.progress / 0.9f) * 100;
            float width = loadingMask.rect.width;
            // The bar is moved by that share of its own width, so 50% of a 200-wide bar gives an x
            // of 100.
            float perc = ( loading / 100) * width;
            Vector2 pos = loadingMask.anchoredPosition;
            pos = new Vector2(perc, pos.y);
            loadingMask.anchoredPosition = pos;
            loadingPerc.text = Mathf.RoundToInt(loading).ToString() + "%";
            yield return null;
        }
    }   
}
