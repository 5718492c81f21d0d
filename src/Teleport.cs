/*
 * Spawns a linked pair of teleport markers, an entrance and an exit, on random lanes and tags both
 * with one ID so Sensor can find the exit matching an entrance.
 */
using UnityEngine;

public class Teleport : MonoBehaviour {

	private Generation generation;

	public bool end;
	public int teleportID ;

	// Use this for initialization
	void Awake () {
		generation = GetComponent<Generation>();
	}


	public void Generate(int _lanesMax , int _teleportID = 0 , GameObject _instance = null){

		// Generate From
		bool condition = GetComponent<Generation>().Choose (generation.teleportGenRate, false);
		if (condition) {
			// Random.Range with ints excludes the max, so the exit lies 5 to teleportOffsetMax
			// minus 1 units ahead of the entrance along z.
			int _offsetDisatance = Random.Range (5, generation.teleportOffsetMax);

			// First ( From )
			GameObject teleportInstance = Instantiate (generation.teleport_from, new Vector3 (generation.lanesCoord [Random.Range (0, _lanesMax)], -0.065f, transform.position.z), Quaternion.identity);
			teleportInstance.GetComponent<Teleport> ().setID (_teleportID);

			// Last ( To )
			GameObject teleportInstance2 = Instantiate (generation.teleport_to, new Vector3 (generation.lanesCoord [Random.Range (0, _lanesMax)], -0.065f, transform.position.z + _offsetDisatance), Quaternion.identity);
			teleportInstance2.GetComponent<Teleport> ().setID (_teleportID);

			teleportInstance.transform.parent = _instance.transform;
			teleportInstance2.transform.parent = _instance.transform;
		}
	}

	/// <summary>
	/// Private, yet callable on the new instances because C# access is per class, not per object.
	/// </summary>
	void setID(int _id){
		teleportID = _id;
	}

	public int getID(){
		return teleportID;
	}
}
