/*
 * Applies the saved quality level at start: 0 hides the player and cloud shadow objects, 1 shows
 * them, and any other value leaves them as placed in the scene.
 */
using UnityEngine;

public class SettingManager : MonoBehaviour {

	public GameObject sun;
	public GameObject playerShadow ;
    public GameObject cloudShadow ;
	private Light sunSetting ;

	private PrefsManager prefsManager ;

	// Use this for initialization
	void Start () {
		sunSetting = sun.GetComponent<Light> ();
		prefsManager = GetComponent <PrefsManager> ();

		int quality = prefsManager.getQuality();
		Debug.Log (quality);

		if (quality == 0){
			playerShadow.SetActive (false);
            cloudShadow.SetActive(false);
		}
		else if (quality == 1){
			playerShadow.SetActive (true);
            cloudShadow.SetActive(true);
		}

	}


}
