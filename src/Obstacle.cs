/*
 * Spawns obstacles on lane tiles and drives obstacles that move. Generate passes Choose on
 * obstaclesGenRate to place a random obstacle, and otherwise hands the lane to Item when items are
 * enabled. instantiate places any prefab one lanesWidth ahead of this transform, with an optional
 * random quarter-turn yaw. On instances with moving set, Update swings x back and forth. An
 * Obstacle_Moving instance takes touching Ground or Enemy objects as children, so they travel with
 * it.
 */
using UnityEngine;

/* Class to generate obstacle. */
public class Obstacle : MonoBehaviour
{
	private Generation generation;
	private Item item;

	public bool moving;
	public float movingX;


	#region LANES
	//add obstacle

	private void Awake()
	{
		generation = GetComponent<Generation>();
		item = GetComponent<Item>();
	}

	private void Update()
	{
		if (moving == true)
		{
			Moving();
		}

	}

	/// <summary>
	/// Instantiate obstacle.
	/// </summary>
	/// <param name="_lane">Position of obstacle by x-axis.</param>
	/// <param name="_instance">Attach to parent.</param>
	public void Generate(int _lane, GameObject _instance)
	{
		bool condition = GetComponent<Generation>().Choose(generation.obstaclesGenRate, false);

		if (condition == true)
		{
			// Picks index 0 to obstaclesMax-1, so obstacles needs at least obstaclesMax entries.
			int index = Random.Range(0, generation.obstaclesMax);

			GameObject instance = instantiate(generation.obstacles[index], _lane, 0.15f, true);

			// Overwrites the scale set by instantiate, giving a random height.
			instance.transform.localScale = new Vector3(1, Random.Range(0.5f, 2f), 1);

			instance.transform.parent = _instance.transform;

		}
		else if (generation.Items == true)
		{
			item.Generate(_lane, _instance);
		}
	}

	/// <summary>
	/// Instantiate base obj.
	/// </summary>
	/// <param name="_obstacle">What was instantiated.</param>
	/// <param name="_lane">Which lane.</param>
	/// <param name="posY">Offset on y position.</param>
	public GameObject instantiate (GameObject _obstacle, int _lane = 0, float posY = 0.0f, bool randomEuler = false, int _wide = 1)
	{
		Quaternion ran = Quaternion.identity;
		int[] arr = { 0, 90, 180, 270 };

		//Euler (random)
		if (randomEuler == true)
		{
			ran = Quaternion.Euler(0, arr[Random.Range(0, arr.Length)], 0);
		}

		//Instantiate
		GameObject instantiate = Instantiate(_obstacle, new Vector3(_lane, transform.position.y + posY, transform.position.z + generation.lanesWidth), ran);

		instantiate.transform.localScale = new Vector3(1, 1, _wide);

		return instantiate;
	}

	private void Moving()
	{
		Vector3 temp = transform.position;

		// PingPong runs from 0 to 2*movingX, so movingX 2 swings x between -2 and 2 in world
		// space.
		temp.x = Mathf.PingPong(Time.time, movingX * 2) - movingX;

		transform.position = temp;
	}

	private void toChild(GameObject _platform)
	{
		_platform.transform.SetParent(gameObject.transform);
	}

	private void OnTriggerEnter(Collider collider)
	{

		if (gameObject.tag == "Obstacle_Moving")
		{
			if (collider.tag == "Ground" || collider.tag == "Enemy")
			{
				toChild(collider.gameObject);
			}
		}

	}



#endregion
}
