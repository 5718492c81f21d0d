/*
 * Drives a directional light toward a target colour, intensity and rotation each frame. In manual
 * mode the targets come from the inspector or setIntensity; in realtime mode the local clock hour
 * picks one of six RealtimeSun entries whose values become the targets. setRealtime toggles the
 * mode and setShadow switches soft shadows on or off.
 */
using UnityEngine;

public class Sun : MonoBehaviour {
	
	private Transform trans ;
	private Light sun;

	[Header ("Current Sun Setting")]
	public float intensity = 1f;
	public Color colour = Color.white ;
	public Vector3 Rot ;
	[Header ("Realtime Setting")]
	public bool realtime ;
	[Range (0,23)]
	public int hour ;
	public RealtimeSun[] realtimeSun ;

	// Use this for initialization
	void Awake () {
		trans = gameObject.GetComponent<Transform>();
		sun = gameObject.GetComponent<Light> ();
	}
	
	// Update is called once per frame
	void Update () {
		updateSun();

		if (realtime) {
			//Get Hour
			hour = System.DateTime.Now.Hour;
		}
	}

	// GUI //

	public void setIntensity(float _value){
		intensity = _value;
	}

	public void setRealtime(){


		if (realtime) {
			// Leaving realtime mode loads entry 1's values as the manual targets.
			updateRealtimeSun(realtimeSun [1].light, realtimeSun [1].intensity, realtimeSun [1].euler);
			realtime = false;
		} else {
			realtime = true;
		}
	}

	public void setShadow(bool _type){
		if (_type) {
			sun.shadows = LightShadows.Soft;
		} else {
			sun.shadows = LightShadows.None;
		}

	}

	// Functions //

	void updateSun(){
		if (realtime) {
			// Needs at least six entries in rising hour order; e.g. with entry hours 6 and 10,
			// hour 8 selects entry 0.
			if (hour >= realtimeSun [0].hour && hour < realtimeSun [1].hour) {
				updateRealtimeSun (realtimeSun [0].light, realtimeSun[0].intensity, realtimeSun[0].euler);
			} else if (hour >= realtimeSun [1].hour && hour < realtimeSun [2].hour) {
				updateRealtimeSun (realtimeSun [1].light, realtimeSun[1].intensity, realtimeSun[1].euler);
			} else if (hour >= realtimeSun [2].hour && hour < realtimeSun [3].hour) {
				updateRealtimeSun (realtimeSun [2].light, realtimeSun[2].intensity, realtimeSun[2].euler);
			} else if (hour >= realtimeSun [3].hour && hour < realtimeSun [4].hour) {
				updateRealtimeSun (realtimeSun [3].light, realtimeSun[3].intensity, realtimeSun[3].euler);
			} else if (hour >= realtimeSun [4].hour && hour < realtimeSun [5].hour) {
				updateRealtimeSun (realtimeSun [4].light, realtimeSun[4].intensity, realtimeSun[4].euler);
			} else if (hour >= realtimeSun [5].hour && hour < 24 || hour >= 0 && hour < realtimeSun [0].hour) {
				updateRealtimeSun (realtimeSun [5].light, realtimeSun[5].intensity, realtimeSun[5].euler);
			}

			sun.color = Color.Lerp (sun.color, colour, 3 * Time.deltaTime);
			// Intensity moves at most 3 units per second, while colour closes a time-scaled share
			// of the gap.
			sun.intensity = Mathf.MoveTowards (sun.intensity, intensity, 3 * Time.deltaTime);
			trans.transform.eulerAngles = Rot;


		} else {
			// A fixed 5% step per frame, so the fade speed depends on frame rate.
			sun.color = Color.Lerp (sun.color, colour, 0.05f);
			sun.intensity = Mathf.Lerp (sun.intensity, intensity, 0.05f);
			trans.transform.eulerAngles = Rot;
		}
	}

	void updateRealtimeSun(Color _light , float _intensity, Vector3 _Rot){
		colour = _light;
		intensity = _intensity;
		Rot = _Rot;
	}
}
