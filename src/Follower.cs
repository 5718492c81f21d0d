/*
 * Keeps this object aligned with the player along the chosen axes, plus offsets. In normal mode
 * Update copies the player's x, y or z each frame. With ChaserOveride set, it instead moves
 * forward at a fixed speed and snaps back to the player's z plus offsetZ when more than 10 units
 * away. With Smooth set and StopChase clear, FixedUpdate also eases z toward the player's z plus
 * offsetZ.
 */
using UnityEngine;

public class Follower : MonoBehaviour
{
    public bool ChaserOveride;
    public bool StopChase;
    public bool Smooth;
    public GameObject gameManager;

    [Header("Axis Follow")]
    public bool x;
    public bool y, z;
    public GameObject player;
    float speed;

    [Header("Axis Offset")]
    public float offsetX;
    public float offsetY, offsetZ;

    private Vector3 velocity = Vector3.zero;

    void Start()
    {
        // The player field is overwritten from GameManager, so any value set in the Inspector is
        // replaced.
        player = gameManager.GetComponent<GameManager>().player;
        // The chase speed is half a unit below the player's default speed. So a chaser falls
        // behind a player at full speed and catches up to a slowed one.
        speed = player.GetComponent<Player>().getDefaultSpeed() - 0.5f;
        if (z)
        {
            transform.position = new Vector3(GetComponent<Transform>().position.x, GetComponent<Transform>().position.y, player.GetComponent<Transform>().position.z + offsetZ);
        }
    }

    void Update()
    {
        if (ChaserOveride)
        {
            MoveForward();
        }

        if (!ChaserOveride)
        {
            // The axes are written in turn, each on top of the previous write, so enabling several
            // keeps all of them.
            if (x)
            {
                transform.position = new Vector3(player.GetComponent<Transform>().position.x + offsetX, GetComponent<Transform>().position.y, GetComponent<Transform>().position.z);
            }
            if (y)
            {
                transform.position = new Vector3(GetComponent<Transform>().position.x, player.GetComponent<Transform>().position.y + offsetY, GetComponent<Transform>().position.z);
            }
            if (z)
            {
                transform.position = new Vector3(GetComponent<Transform>().position.x, GetComponent<Transform>().position.y, player.GetComponent<Transform>().position.z + offsetZ);
            }
        }
    }

    void FixedUpdate()
    {
        if (!StopChase && Smooth)
        {
            // SmoothDamp uses a 0.5 s smoothing time. velocity carries over between steps, as
            // SmoothDamp needs.
            transform.position = Vector3.SmoothDamp(transform.position, new Vector3(GetComponent<Transform>().position.x, GetComponent<Transform>().position.y, player.GetComponent<Transform>().position.z + offsetZ), ref velocity, 0.5f);
        }
    }

    void MoveForward()
    {
        if (player.GetComponent<Player>().alive)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * speed);

            float distancePF = Vector3.Distance(player.transform.position, transform.position);
            // The check uses the full 3D distance, but only z is corrected, and only when z
            // following is on.
            if (distancePF > 10 && z)
            {
                transform.position = new Vector3(GetComponent<Transform>().position.x, GetComponent<Transform>().position.y, player.GetComponent<Transform>().position.z + offsetZ);
            }
        }
    }
}
