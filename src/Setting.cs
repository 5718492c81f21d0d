using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement ;
using UnityEngine.Rendering ;

public class Setting : MonoBehaviour {

	private PrefsManager prefsmanager ;
	public GameObject quality ;
	public GameObject nameText ;
	public GameObject bestScoreText ;
	public GameObject bestDistanceText ;

	// Use this for initialization
	void Start () {
		prefsmanager = GetComponent <PrefsManager> ();

		updateStats ();
		Debug.Log (prefsmanager.getQuality());
	}

	/// <summary>
	/// Refreshes the name and best-score labels from the saved prefs, so after a reset they show
	/// the cleared values.
	/// </summary>
	public void updateStats (){

		if (prefsmanager.getQuality() == 0 ){
			// LOW
		} else if (prefsmanager.getQuality() == 1 ){
			// HIGH
		}

		nameText.GetComponent<Text> ().text = "Name: " + PlayerPrefs.GetString("PlayerName");
		bestScoreText.GetComponent<Text> ().text = "Best Score: " + PlayerPrefs.GetInt("BestScore").ToString();
		bestDistanceText.GetComponent<Text> ().text = "Best Distant: " + PlayerPrefs.GetInt("BestScoreDistant").ToString();
	}

	public void resetStats(){
		// DeleteAll removes every PlayerPrefs key, not only the scores. The labels are refreshed
		// afterwards to show the cleared values.
		PlayerPrefs.DeleteAll();

		updateStats();
	}
}
