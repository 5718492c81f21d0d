/*
 * Spawns ocean segments spaced oceansWidth apart in z, starting at z oceansWidth. After each
 * spawn, the next oceansWidth calls to Generate only count down, so one segment appears every
 * oceansWidth+1 calls.
 */
using UnityEngine;

public class Ocean : MonoBehaviour
{
	private Generation generation;
	private int offsetCount;
	private int offsetTemp;
	private int currentZ;

	private float endOceanZ;

	private void Awake()
	{
		generation = GetComponent<Generation>();

		offsetCount = 0;
		offsetTemp = generation.oceansWidth;
		currentZ = offsetTemp;
	}

	public void Generate()
	{

		if (offsetCount == 0)
		{
			Instantiate();
		}
		else
		{
			offsetCount--;
		}
	}

	private int Instantiate()
	{
		GameObject instantiate = Instantiate(generation.oceans, new Vector3(0, -0.15f, currentZ), Quaternion.identity);
		currentZ += offsetTemp;

		endOceanZ = instantiate.transform.position.z;


		return offsetCount = offsetTemp;
	}
}
