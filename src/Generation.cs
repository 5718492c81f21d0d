/*
 * Drives endless forward level generation and holds the settings the other generators read. In
 * each frame where the _Generator transform is still behind _GenerationPoint, Update calls each
 * enabled generator once and then advances _Generator one unit in z, so one row is built per frame
 * until it catches up. Choose is the shared random test that every GenRate field feeds. The
 * required components must sit on the same object, because Awake fetches them with GetComponent.
 */
using UnityEngine;

#region REQUIRED COMPONENTS
[RequireComponent(typeof(Platform))]
[RequireComponent(typeof(Obstacle))]
[RequireComponent(typeof(Teleport))]
[RequireComponent(typeof(Item))]
[RequireComponent(typeof(SkyObject))]
[RequireComponent(typeof(Ocean))]
[RequireComponent(typeof(Hazard))]
#endregion
internal class Generation : MonoBehaviour
{

#region SCRIPTS
  private Platform platform;
  private Obstacle obstacle;
  private Item item;
	private SkyObject skyobject;
	private Ocean ocean;
	private Hazard hazard;
#endregion

#region BOOLEANS

	[Header("Generation Setting")]
	public bool Lanes;
	public bool Obstacles;
	public bool Teleportation;
	public bool Items;
	public bool Enemies;
	public bool SkyObjects;
	public bool Oceans;
	public bool Hazzards;

#endregion

#region COMPONENTS
	private Transform generator;
	private Transform genPoint;
	private Transform genDestroy;

	public GameObject bestMark;
#endregion

#region VARIABLES

	//lane setting
	[Header("Lanes Setting")]
  public GameObject[] lanes;
	public Material[] lanesMaterial;
	public int lanesMax;
  public int lanesGenRate;
  public float irregularityX;
	public float irregularityY;
	public float irregularityZ;

	public bool irregularitySize;
	public bool thinIce;
	public int thinIceRate;
	public bool wiggle;
	public float wiggleX;
	public bool moving;

	//_obstacles
	[Header("Obstacles Setting")]
	public GameObject[] obstacles;
  [Range(1, 3)]
  public int obstaclesMax;
  [Range(1, 50)]
  public int obstaclesGenRate;

	//teleport setting
	[Header("Teleporter Setting")]
  public GameObject teleport_from;
	public GameObject teleport_to;
  [Range(1, 200)]
  public int teleportGenRate;
  [Range(1, 10)]
  public int teleportOffsetMax;

	//items setting
	[Header("Items Setting")]
  public GameObject[] items;
	/// <summary>
	/// Per-item weights; Item turns them into cumulative bounds in interval.
	/// </summary>
	public int[] itemsGenRate;
	public int[] interval;
	public int overallGenRate;

	//enemy setting
	[Header("Enemy Setting")]
	public GameObject enemies;
	public int enemyGenRate;

	//sky object
	[Header("SkyObject Setting")]
	public GameObject[] skyObjects;
	public int skyObjectGenRate;
	public int minX;
	public int maxX;
	public int minY;
	public int maxY;

	//ocean setting
	[Header("Ocean Setting")]
	public GameObject oceans;

	//Hazzard Setting
	[Header("Hazzard Setting")]
	public GameObject[] hazzards;
	public int hazzardsGenRate;

	//fixed size setting
  public int lanesWidth = 1;
  /// <summary>
  /// Maps lane index to x, alternating outward from the centre: index 0 is x 0, 1 is -1 and 2 is 1,
  /// so lanesMax 3 spans x -1 to 1, and lanesMax above 7 would index past the array.
  /// </summary>
  public int[] lanesCoord = new int[] {0, -1, 1, -2, 2, -3, 3};

	public int oceansWidth = 50;

	//player's design
	[Header("Players Settings")]
	public GameObject player;
#endregion

	private void Awake()
  {
    platform = GetComponent<Platform>();
    obstacle = GetComponent<Obstacle>();
    item = GetComponent<Item>();
		skyobject = GetComponent<SkyObject>();
		ocean = GetComponent<Ocean>();
		hazard = GetComponent<Hazard>();
  }

	private void Start()
	{
		// These objects must exist in the scene under these names; Start runs before the first
		// Update that reads them.
		generator = GameObject.Find("_Generator").transform;
		genPoint = GameObject.Find("_GenerationPoint").transform;
		genDestroy = GameObject.Find("_GenerationDestroy").transform;
	}

	public Transform getGenPoint()
	{
		return genPoint;
	}

	private void Update()
	{

		if (generator.position.z < genPoint.position.z)
		{
			if (Lanes)
			{
				platform.Generate();
			}

			if (SkyObjects)
			{
				skyobject.Generate();
			}

			if (Oceans)
			{
				ocean.Generate();
			}

			if (Hazzards)
			{
				hazard.Generate();
			}



			//GENERATOR MOVE
			generator.transform.position = new Vector3(generator.position.x, 0, generator.position.z + 1f);
		}

	}

	private void Offset(int _offsetBehind, int _offsetFront)
	{
		genPoint.transform.position = new Vector3(0, 0, genPoint.position.z + _offsetFront);
		genDestroy.transform.position = new Vector3(0, 0, genDestroy.position.z - _offsetBehind);
	}

	/// <summary>
	/// Choose an option inside a rate.
	/// </summary>
	/// <param name="_type">Default value= true;</param>
	public bool Choose(int _rate, bool  _type = true)
	{
		// Integer Random.Range excludes the maximum, so value lies in 0 to _rate-1.
		int value = Random.Range(0, _rate);

		//Condition (False)
		bool ifOther = false;
		bool ifZero = false;

		if (_type == true)
		{
			ifOther = true;
			ifZero = false;
		}
		else if (_type == false)
		{
			ifOther = false;
			ifZero = true;
		}

		// With _type true the result is false only when value is 0; with false it is true only
		// then. Rate 4 with false gives a one-in-four chance, and rate 1 always yields value 0.
		bool condition = ifOther;

		if(value == 0)
		{
			condition = ifZero;
		}

		return condition;
	}

}
