/*
 * Child trigger on the player that turns touched pickups, enemies and teleport entrances into
 * calls on the parent's Collector, Life, SoundFX and Player components. Start caches the parent,
 * Update mirrors the Collector's collect flag, and OnTriggerEnter acts by tag, destroying each
 * pickup it hands over. Teleporting pairs an entrance with the exit of the same ID and moves the
 * player after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sensor : MonoBehaviour {

	private Collector collector;
	private GameObject player ;
	private bool collect ;

	// Use this for initialization
	void Start () {
		player = transform.parent.gameObject;
		collector = player.GetComponent<Collector> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Copied every frame so triggers see the flag as of the latest Update; fish and tuna are
		// only taken while it is true.
		collect = collector.collect;
	}

	// Collisions //

	void OnTriggerEnter(Collider collider){
		if (collect) {
			if (collider.tag == "Fish") {
				collector.action ("Fish");
				Destroy (collider.gameObject);
			}
			if (collider.tag == "Tuna") {
				collector.action ("Tuna");
				Destroy (collider.gameObject);
			}
		}
		if (collider.tag == "Coin") {
			collector.action ("Coin");
			Destroy (collider.gameObject);
		}
		if (collider.tag == "Gold") {
			collector.action ("Gold");
			Destroy (collider.gameObject);
		}
		if (collider.tag == "Enemy") {
			player.GetComponent <Life> ().dead ();
			player.GetComponent <SoundFX> ().play (15, true);
		}

		if (collider.tag == "Teleport" && !collider.GetComponent<Teleport> ().end) {
			int teleportID = collider.GetComponent<Teleport> ().getID ();
			
			GameObject[] _teleports;
			_teleports = GameObject.FindGameObjectsWithTag ("Teleport");
			foreach (GameObject _teleport in _teleports) {
				if (_teleport.GetComponent<Teleport> ().end
					&& _teleport.GetComponent<Teleport> ().getID () == teleportID) {
					StartCoroutine (teleporting(_teleport));
					break;
				}
			}
		}
	}

	IEnumerator teleporting(GameObject _teleport){
		yield return new WaitForSeconds (0.2f);
		Vector3 pos = player.transform.position;
		pos = new Vector3 (_teleport.transform.position.x, player.transform.position.y, _teleport.transform.position.z);
		player.transform.position = pos;
		player.GetComponent<Player> ().setXPosition (_teleport.transform.position.x);

	}
}
