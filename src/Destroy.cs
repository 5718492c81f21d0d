/*
 * Sets how a spawned object is removed or sinks. Update removes the object once it falls below the
 * _GenerationDestroy marker, and it animates sinking while a timed sink has begun or instantSink
 * is set. A repeating coroutine, started in Start for timed objects, begins sinking or removes the
 * object. Trigger contacts can remove an obstacle together with this object, or make a ground
 * piece that is not invulnerable sink when a hazard touches it.
 */
using UnityEngine;
using System.Collections;

public class Destroy : MonoBehaviour
{
    private SoundFX soundfx;

    public GameObject hitParticle, destroyParticle;
    [Header("Destroy Setting")]
    public bool OffsetDestroy;
    public bool TouchDestroy;
    public bool TimeDestroy;
    public float TimeDestroyDuration;

    [Header("Destroy Behaviour")]
    public bool sink;
    public bool instant;
    public bool instantSink;

    [Range(-50, 50)]
    public int offsetZ;
    private float speed;
    private float rotation;
    private bool sinking;

    public Coroutine coroutine;

    void Awake()
    {
        soundfx = GetComponent<SoundFX>();
    }

    void Start()
    {
        // Each object gets its own sink speed in [1, 1.5). The integer Random.Range(-1, 1) returns
        // only -1 or 0, so some objects sink without spinning.
        speed = Random.Range(1.0f, 1.5f);
        rotation = Random.Range(-1, 1);

        if (TimeDestroy)
        {
            // Only objects with TimeDestroy start the loop, and its handle is stored in coroutine.
            coroutine = StartCoroutine(DestroyObject());
        }
    }

    /// <summary>
    /// Runs only with TimeDestroy and repeats every TimeDestroyDuration; sinking or removal happens
    /// only while the player is alive.
    /// </summary>
    IEnumerator DestroyObject()
    {
        while (true)
        {
            yield return new WaitForSeconds(TimeDestroyDuration);

            if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().alive)
            {
                if (sink)
                {
                    // This only raises the flag. The motion happens in Update through Sinking
                    // while sink stays true.
                    sinking = true;
                }

                if (instant)
                {
                    Destroy(gameObject);
                }
            }
        }
    }

    public void setInstantSink(bool _switch)
    {
        instantSink = _switch;
    }

    /// <summary>
    /// The _switch value is ignored, so any call removes the object at once.
    /// </summary>
    public void setInstant(bool _switch)
    {
        Destroy(gameObject);
    }

    void Update()
    {
        if (OffsetDestroy)
        {
            // The marker is looked up by name every frame, and the object is removed as soon as
            // its world y is below the marker's y.
            if (transform.position.y < GameObject.Find("_GenerationDestroy").transform.position.y)
            {
                Destroy(gameObject);
            }
        }
        if (sink && sinking)
        {
            Sinking();
        }
        if (instantSink)
        {
            Sinking();
        }
    }

    void Sinking()
    {
        // A sinking obstacle loses its BoxCollider so it stops producing triggers. Any obstacle
        // that sinks therefore needs a BoxCollider.
        if (gameObject.tag == "Obstacle")
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }

        // The object moves down and back in world space at the same rate. It spins with the y axis
        // at 10 times and the z axis at 20 times the x rate, and a tilt of 0 means no spin.
        transform.Translate(Vector3.down * Time.deltaTime * speed, Space.World);
        transform.Translate(Vector3.back * Time.deltaTime * speed, Space.World);
        transform.Rotate(rotation * Time.deltaTime * speed, rotation * Time.deltaTime * speed * 10, rotation * Time.deltaTime * speed * 20, Space.Self);
    }

    void OnTriggerEnter(Collider collider)
    {
        if (TouchDestroy)
        {
            if (collider.tag == "Obstacle" || collider.tag == "IceSpike")
            {
                Destroy(collider.gameObject);
                Destroy(gameObject);
            }
        }

        // Only ground pieces react to hazards, and they must have a Platform component.
        if (gameObject.tag == "Ground" && collider.tag == "Hazard")
        {
            if (!gameObject.GetComponent<Platform>().invulnerable)
            {
                setInstantSink(true);
            }
        }
    }
}
