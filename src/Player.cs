/*
 * Holds the player state shared by Mover, Energy, Collector, Life and the others as public fields:
 * speed, energy, lane target, grounded and alive. FixedUpdate moves forward through Mover only
 * while the player is alive and moving, but drifts between lanes on every step. Update eases speed
 * toward the default. revive repositions the player, spends coins, fills holes and clears ground
 * ahead. It then hands off to Life, which sets alive and, through freeze, the Rigidbody
 * constraints.
 */
using UnityEngine;

[RequireComponent(typeof(Mover))]
public class Player : MonoBehaviour
{
    public GameObject gameManager;
    private Mover mover;
    private Energy energy;
    private Coins coins;
    private PowerUp powerUp;
    private SoundFX soundfx;

    [Header("Player Status")]
    public bool alive;
    public bool isMove;
    public int coinsUsed = 0;

    [Header("Global Setting")]
    public float gravity;
    [Range(0.0f, 100.0f)]
    public float energyValue;
    public float energyGen;

    [Header("Player Setting")]
    public float speed;
    private float defaultSpeed;
    public float jumpForce;
    public float switchLaneJumpForce;
    public bool grounded;
    public float xPosition;
    public float driftSpeed;

    private GameObject[] gameObjects, gameObjects2;
    public bool gravitySwitch = true;

    void Awake()
    {
        mover = GetComponent<Mover>();
        energy = GetComponent<Energy>();
        coins = GetComponent<Coins>();
        powerUp = GetComponent<PowerUp>();
        soundfx = GetComponent<SoundFX>();

        // The lane target starts at the spawn x, so the first SwitchLane step does not drift
        // sideways.
        xPosition = (transform.position.x);
        // The Inspector speed becomes the default, and the run starts at 3. lerpSpeed raises it at
        // 1 per second, so a default of 10 is reached after 7 seconds.
        defaultSpeed = speed;
        speed = 3.0f;
        alive = true;
        transform.position = new Vector3(transform.position.x, 0.35f, transform.position.z);
    }

    void FixedUpdate()
    {
        if (alive && isMove)
        {
            mover.MoveForward();
        }
        // This runs even while the player is dead.
        mover.SwitchLane();
    }

    void Update()
    {
        lerpSpeed();
    }

    public void setXPosition(float _value)
    {
        xPosition = _value;
    }

    public void setMove(bool _stats)
    {
        isMove = _stats;
    }

    public void setAlive(bool _stats)
    {
        alive = _stats;
        freeze();
    }

    public float getDefaultSpeed()
    {
        return defaultSpeed;
    }

    public int getCoinsUsed()
    {
        return coinsUsed;
    }
    void freeze()
    {
        if (!alive)
        {
            // When dead, y and z are locked, so the player stops falling and advancing. When
            // alive, x is locked against physics, and lane changes set the position directly.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
        }

        if (alive)
        {
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX;
        }
    }

    public void revive(int _coins)
    {
        Vector3 currentPos = transform.position;
        // The player is placed at x 0 and 2 units up, keeping z, and the lane target is reset to
        // match.
        currentPos = new Vector3(0, 2.0f, currentPos.z);
        transform.position = currentPos;

        xPosition = 0;
        coinsUsed = _coins;
        // Minus the coins.
        coins.minusCoins(_coins);
        Debug.Log(coinsUsed);

        powerUp.FillHole(.3f);
        // Removes every Ground object whose z is more than one unit ahead of the player.
        destroyAll();

        // At last, the player becomes alive
        GetComponent<Life>().revive();
    }

    void destroyAll()
    {
        gameObjects = GameObject.FindGameObjectsWithTag("Ground");

        for (int index = 0; index < gameObjects.Length; index++)
        {
            if (gameObjects[index].transform.position.z > transform.position.z + 1)
            {
                Destroy(gameObjects[index]);
            }
        }

        gameObjects2 = GameObject.FindGameObjectsWithTag("Ocean");
    }

    public void setSpeed(float _value)
    {
        speed = _value;
    }

    void lerpSpeed()
    {
        // While energy.need is set, speed recovers only when energy is left and recovery is on.
        // Otherwise it always eases toward the default at 1 per second, from above or below.
        if (energy.need)
        {
            if (energyValue > 0 && energy.recoverToggle)
            {
                speed = Mathf.MoveTowards(speed, defaultSpeed, Time.deltaTime);
            }
        }
        else
        {
            speed = Mathf.MoveTowards(speed, defaultSpeed, Time.deltaTime);
        }
    }

    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == "Ground" || collider.gameObject.tag == "Obstacles" || collider.gameObject.tag == "FillHole")
        {
            if (!grounded)
            {
                grounded = true;
            }
        }
    }

    /// <summary>
    /// Leaving any trigger clears grounded, even while another ground piece still overlaps.
    /// OnTriggerStay sets it again on the next physics step.
    /// </summary>
    void OnTriggerExit()
    {
        grounded = false;
    }
}
