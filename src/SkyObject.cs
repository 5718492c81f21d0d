/*
 * With a chance of 1 in skyObjectGenRate, spawns a random sky prefab 30 units ahead at an integer
 * x from minX to maxX-1 and y from minY to maxY-1. The object keeps its prefab rotation and is
 * scaled uniformly by 0.5 to 1.
 */
using UnityEngine;

public class SkyObject : MonoBehaviour
{
	private Generation generation;

	private void Awake()
	{
		generation = GetComponent<Generation>();
	}

	public void Generate()
	{
		bool condition = generation.Choose(generation.skyObjectGenRate, false);



		if (condition == true)
		{
			int arrIndex = Random.Range(0, generation.skyObjects.Length);

			GameObject instance = Instantiate(generation.skyObjects[arrIndex], new Vector3(Random.Range(generation.minX, generation.maxX), Random.Range(generation.minY, generation.maxY), transform.position.z + 30), generation.skyObjects[arrIndex].transform.rotation);

			float RandSize = Random.Range(0.5f, 1f);
			instance.transform.localScale = new Vector3(instance.transform.localScale.x  * RandSize, instance.transform.localScale.y * RandSize, instance.transform.localScale.z * RandSize);
		}
	}
}
