using UnityEngine;

/// <summary>
/// Generates enemy randomly.
/// </summary>
public class Enemy : MonoBehaviour
{
	private Generation generation;

	private void Awake()
	{
		generation = GetComponent<Generation>();
	}

	/// <summary>
	/// Generate enemy. If condition equals true.
	/// </summary>
	/// <param name="_lane">Generate at assigned lane.</param>
	public void Generate(int _lane = 1)
	{
		// The second argument false makes Choose return true only on a roll of zero, so an enemy
		// spawns with chance 1 in enemyGenRate.
		bool condition = GetComponent<Generation>().Choose(generation.enemyGenRate, false);

		if (condition == true)
		{
			//Instantiate
			Instantiate(generation.enemies, new Vector3(_lane, -0.4f, transform.position.z + generation.lanesWidth), Quaternion.identity);
		}

	}

	private void OnTriggerEnter(Collider collider)
	{
		// Both tags are checked because this script may sit on objects that are not tagged Enemy.
		if (collider.tag == "Player" && tag == "Enemy")
		{
			GetComponentInChildren<Animator>().Play("chomp");
		}
	}
}
