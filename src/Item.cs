/*
 * Places a weighted random item on a lane tile. FixedUpdate rebuilds interval as running totals of
 * itemsGenRate. After passing Choose on overallGenRate, Generate picks the first bound above a
 * random draw, so larger weights win more often.
 */
using UnityEngine;

/// <summary>
/// Generate items.
/// </summary>
public class Item : MonoBehaviour
{
	private Generation generation;

	private void Start()
	{
		generation = GetComponent<Generation>();
	}

	void FixedUpdate()
	{
		generation.interval = new int[generation.itemsGenRate.Length];
		generation.interval[0] = generation.itemsGenRate[0];

		for (int i = 1; i < generation.itemsGenRate.Length; i++)
		{
			generation.interval[i] = generation.interval[i - 1] + generation.itemsGenRate[i];
		}
	}

	/// <summary>
	/// Randomnize items. Instantiate.
	/// </summary>
	/// <param name="_lane">Which lane.</param>
	/// <param name="_instance">Obstacle parent.</param>
	public void Generate(int _lane, GameObject _instance)
	{
		bool condition = generation.Choose(generation.overallGenRate, false);

		if (condition == true)
		{
			// With weights {5, 3, 2} the bounds are {5, 8, 10}; a draw of 6 falls under 8 and
			// picks index 1.
			int rand = Random.Range(0, generation.interval[generation.interval.Length - 1]);

			int index = 0;

			for (int i = 0; i < generation.interval.Length; i++)
			{
				if (rand < generation.interval[i])
				{
					index = i;
					break;
				}
			}

			GameObject instance = generation.items[index];

			float height = generation.items[index].GetComponent<Renderer>().bounds.size.y;
			float offsetY = 0.15f + (height/2f);

			Quaternion randEuler = Quaternion.identity;

			if (instance.tag == "Fish" || instance.tag == "Tuna" || instance.tag =="Coin")
			{
				randEuler = Quaternion.Euler(0, Random.Range(0, 360), 0);
			}


			GameObject itemInstance = Instantiate(instance, new Vector3(_lane, transform.position.y + offsetY, transform.position.z + generation.lanesWidth), randEuler);

			// Parenting to the tile makes the item follow the tile's transform.
			itemInstance.transform.parent = _instance.transform;
		}
	}
}
