/*
 * Water trigger that spawns a splash effect and sound where the player or a hazard enters.
 */
using UnityEngine;

public class Water : MonoBehaviour {


	private Player player ;
	private SoundFX soundfx;

	public GameObject splash;

	// Use this for initialization
	void Awake () {
		player = GameObject.Find ("Player").GetComponent <Player> ();
		soundfx = player.GetComponent<SoundFX> ();
	}

	// Functions //

	void Splash(GameObject collider){
		Vector3 pos = collider.transform.position;
		// Placed at y 0 on the surface and turned flat, then removed after two seconds.
		GameObject fx = Instantiate(splash , new Vector3 (pos.x , 0, pos.z) , Quaternion.Euler(90, 0, 0));
		soundfx.play (8, false);
		Destroy (fx, 2);
	}
	// Encountering //

	void OnTriggerEnter (Collider collider) {
		if (collider.tag == "Player" || collider.tag == "Hazard"){
			Splash (collider.gameObject);
		}
	}
}
