/*
 * Swaps a UI Image between idle and pressed sprites, and while pressed hides an optional underUI
 * object, restoring it on release; setActive only records a flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement ;
using UnityEngine.Analytics ;
using GoogleMobileAds.Api;

using Facebook.Unity ;
using Firebase.Database ;

public class ButtonUI : MonoBehaviour {

    public bool active ;
    public Sprite Idle;
    public Sprite Down;
    public GameObject underUI ;

    // Use this for initialization
    void Awake(){
        GetComponent<Image>().sprite = Idle;

    }


    public void uiDown () {

        GetComponent<Image>().sprite = Down;

        // An unassigned underUI is skipped, so the button works without one.
        if (underUI) {
            underUI.SetActive(false);
        }

          

    }

    public void uiUp () {
        GetComponent<Image>().sprite = Idle;

        if (underUI) {
            underUI.SetActive(true);
        }

    }

    public void setActive(bool _bool){
        active = _bool;
    }


}
