using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenFader : MonoBehaviour
{
    public float fadeSpeed = 1.5f;          // Speed that the screen fades to and from black.
    private bool sceneStarting = true;
    void Awake() {
        // Anchors are stretched with zero size delta so the image covers the whole parent.
        RectTransform rectTransform = GetComponent<RectTransform>();
        rectTransform.anchorMin = Vector2.zero;
        rectTransform.anchorMax = Vector2.one;
        rectTransform.sizeDelta = Vector2.zero;
    }   
    void Update()
    {
        // If the scene is starting...
        if (sceneStarting) {
            StartScene();
        }
        
    }

    void FadeToClear() {
        // Lerp the colour of the texture between itself and transparent.
        GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(GetComponent<UnityEngine.UI.Image>().color, Color.clear, fadeSpeed * Time.deltaTime);
    }

    void FadeToBlack() {
        // Lerp the colour of the texture between itself and black.
        GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(GetComponent<UnityEngine.UI.Image>().color, Color.black, fadeSpeed * Time.deltaTime);
    }

    void StartScene() {
        FadeToClear();
        // Lerp never reaches zero, so at 1% alpha the image snaps to clear and is disabled, which
        // ends the start fade.
        if (GetComponent<UnityEngine.UI.Image>().color.a <= 0.01f) {
            GetComponent<UnityEngine.UI.Image>().color = Color.clear;
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            sceneStarting = false;
        } 
            
    }

    /// <summary>
    /// Each call makes one fade step, so this has to be called every frame until alpha reaches
    /// 0.95. A SceneLoader must be on this object.
    /// </summary>
    public void EndScene(string _sceneName) {
        GetComponent<UnityEngine.UI.Image>().enabled = true;
        
        FadeToBlack();
        
        if (GetComponent<UnityEngine.UI.Image>().color.a >= 0.95f) {
            GetComponent<SceneLoader>().Load(_sceneName);
        }
    }
}
