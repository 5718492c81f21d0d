/*
 * Builds rows of lane tiles and also serves as the per-tile component on each spawned tile. On the
 * generator object, Generate fills every lane for the first rows, then leaves random gaps where an
 * enemy may appear. Spawn places each tile with random tilt, offset and size, then hands it to the
 * obstacle, item and teleport generators. On a spawned tile, the wiggle and thinIce flags drive
 * its sideways jitter and sinking.
 */
using UnityEngine;

public class Platform : MonoBehaviour
{
  private Generation generation;
  private Obstacle obstacle;
  private Item item;
  private Enemy enemy;
	private SoundFX soundfx;
	private Teleport teleport;

	public bool invulnerable;

	public bool thinIce;
	public bool wiggle;
	public float wiggleX;
	public bool smart;
	
	private Vector3 pos;
	private float x;
	private float y;

  /// <summary>
  /// Counts down the fully filled opening rows: Generate fills every lane while this is 0 or more,
  /// so starting from 10 gives 11 rows.
  /// </summary>
  private int count = 10;
	private int teleportID = 1;

  private void Awake()
  {
    generation = GetComponent<Generation>();
    obstacle = GetComponent<Obstacle>();
    item = GetComponent<Item>();
    enemy = GetComponent<Enemy>();
		soundfx = GetComponent<SoundFX>();
		teleport = GetComponent<Teleport>();
  }

	private void Start()
	{
		x = 0.5f;
		y = UnityEngine.Random.Range(0f, 0.1f);
	}

	private void FixedUpdate()
	{
		if (wiggle == true)
		{
			Wiggle();
		}
	}

	private void Wiggle()
	{
		Vector3 temp = transform.position;
		
		// Moves x toward a small random target near its current value, by at most wiggleX per
		// second.
		temp.x = Mathf.MoveTowards(temp.x, Mathf.Clamp(temp.x + Random.Range(-0.5f, 0.5f), temp.x, temp.x + Random.Range(-0.5f, 0.5f)), wiggleX * Time.deltaTime);

		transform.position = temp;
	}

  public void Generate()
  {
    if (count >= 0)
    {
      for (int i = 0; i < generation.lanesMax; i++)
      {
        Spawn(i, transform.position.z);
      }

      count--;
    }
    else
    {
			if (smart == true)
			{
				// With smart set, no rows are built once the opening rows are done.
				return;
			}

      // Only the first empty lane of a row may get an enemy, since this rises past 1 after it.
      int enemyHolding = 1;

      //Generate peacefully and Instantiate enemy
      for (int i = 0; i < generation.lanesMax; i++)
      {
        // Each lane gets a platform with chance (rate-1)/rate; the first missing lane may hold an enemy.
        if (generation.Choose(generation.lanesGenRate, true))
        {
          Spawn(i, transform.position.z);
        }
        else
        {
          if(enemyHolding <= 1)
          {
						if(generation.Enemies == true)
						{
							enemy.Generate(generation.lanesCoord[i]);
						}

            enemyHolding++;
          }
        }
      }
    }
  }

  /* Branch from Generation.cs */
  public GameObject Instantiate(int lanes, int i, float z, bool ignore = false)
  {
		//confuse lane
		int[] arr = { 1, 2 };

		if (generation.thinIce == true)
		{
			// The chance is 1 in thinIceRate; the replacement indexes lanes at 1 or 2, so lanes
			// needs those entries.
			if (generation.Choose(generation.thinIceRate, false) == true)
			{
				// Replaces the lane type with one of arr's values.
				lanes = arr[UnityEngine.Random.Range(0, arr.Length)];
			}
		}

		if (ignore == true)
		{
			// ignore overrides any thin-ice choice with prefab index 3.
			lanes = 3;
		}


		//Instantiate lane
		GameObject instance = Instantiate(generation.lanes[lanes], new Vector3(generation.lanesCoord[i], 0, z + generation.lanesWidth), Quaternion.identity);
		instance.transform.localScale = new Vector3(1, Random.Range(1, generation.irregularityY), 1);

		//save original position
		Platform p_platform = instance.GetComponent<Platform>();
		// The spawned prefab must carry a Platform, or this call fails on null.
		p_platform.setInitPos(instance.transform.position.x, instance.transform.position.z);

		return instance;
	}

	public void setInitPos(float _x, float _z)
	{
		pos.x = _x;
		pos.z = _z;
	}

  /* Spawn Obstacle, Teleport, Items */
  private void Spawn(int i, float z)
  {
    GameObject instance = Instantiate(0, i, z);
		//rotation
		instance.transform.eulerAngles = new Vector3(Random.Range(-generation.irregularityZ, generation.irregularityZ), Random.Range(-generation.irregularityZ, generation.irregularityZ), Random.Range(-generation.irregularityZ, generation.irregularityZ));


		//randomnize a bit
		instance.transform.position = new Vector3(Random.Range(generation.lanesCoord[i], generation.lanesCoord[i] + generation.irregularityX), 0, instance.transform.position.z);


		// This second assignment decides the final position, with z one lanesWidth ahead of this
		// transform.
		instance.transform.position = new Vector3(Random.Range(generation.lanesCoord[i], generation.lanesCoord[i] + generation.irregularityX), 0, transform.position.z + generation.lanesWidth);

    //check if obstacle generate
    if (generation.Obstacles == true)
    {
      obstacle.Generate(generation.lanesCoord[i], instance);
    }
    else
    {

      //Condition: obstacle offset
      if (generation.Items == true)
      {
        //Generate item
        item.Generate(generation.lanesCoord[i], instance);
      }

      if (generation.Teleportation == true)
      {
        //Generate teleport
        teleport.Generate(generation.lanesMax, teleportID, instance);
        teleportID++;
      }
    }


		//move
		if (generation.moving == true)
		{
			if(generation.Choose(generation.obstaclesGenRate + 10, false))
			{
				// Needs obstacles[3]; movingX becomes 1 or 2 because integer Random.Range excludes
				// 3.
				GameObject movingObstacle = obstacle.instantiate(generation.obstacles[3], 0, 0, false, 1);
				movingObstacle.GetComponent<Obstacle>().movingX = Random.Range(1, 3);
			}
		}

		if (generation.irregularitySize == true)
		{
			float rand = Random.Range(0.8f, 1f);
			// Width and depth shrink to a factor of 0.8 to 1, and height drops by half that
			// factor.
			instance.transform.localScale = new Vector3(rand, instance.transform.localScale.y - (rand/2f), rand);
		}

		if (generation.wiggle == true)
		{
			instance.GetComponent<Platform>().wiggle = true;
			instance.GetComponent<Platform>().wiggleX = generation.wiggleX;
		}
	}

  private void OnTriggerEnter(Collider collider)
  {
		// Any trigger entering a thin-ice tile starts the sink; the player also hears sound 9 or
		// 10.
		if (thinIce == true)
		{
			//Sink
			GetComponent<Destroy>().setInstantSink(true);

			if (collider.tag == "Player")
			{
				collider.GetComponent<SoundFX>().play(Random.Range(9, 11), true);
			}
		}

  }
}
