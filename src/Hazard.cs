/*
 * When Choose passes on hazzardsGenRate, strikes a random lane 5 to 9 units ahead of the player.
 * hazzards[0] is placed with random yaw and removed after 0.3 s, and hazzards[1] flashes at height
 * 10 for 1 s. The Sun light also turns dark blue and sound 0 plays.
 */
using UnityEngine;

public class Hazard : MonoBehaviour
{

	private Generation generation;
	private SoundFX soundfx;

	Light sun;

	private void Awake()
	{
		generation = GetComponent<Generation>();
		soundfx = GetComponent<SoundFX>();

		sun = GameObject.Find("Sun").GetComponent<Light>();
	}

	public void Generate()
	{
		float playerOldPosZ = generation.player.transform.position.z;
		float playerNewPosZ = playerOldPosZ + Random.Range(5, 10);
		int allLanes = generation.lanesMax;
		int[] lanesCoord = generation.lanesCoord;

		int value = Random.Range(0, allLanes);

		if (generation.Choose(generation.hazzardsGenRate, false))
		{
			int id = 0;
			
			GameObject strike = Instantiate(generation.hazzards[id], new Vector3(lanesCoord[value], generation.hazzards[id].transform.position.y, playerNewPosZ), Quaternion.Euler(0, Random.Range(0, 360), 0));

			GameObject flash = Instantiate(generation.hazzards[1], new Vector3(strike.transform.position.x, 10, strike.transform.position.z), Quaternion.identity);

			Destroy(flash, 1f);

			sun.color = new Color(0, 0, 0.5f, 1);

			soundfx.play(0, true);

			Destroy(strike.gameObject, 0.3f);
		}
	}
}
