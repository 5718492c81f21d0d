/*
 * Turns input and physics steps into player motion. Start enables movement after 0.2 s and
 * switches the animator from standing to idle. Update maps A, D, Space and F to the lane changes,
 * the jump and the ability. Player.FixedUpdate calls MoveForward, which adds extra gravity and
 * moves forward by speed. It also calls SwitchLane, which drifts x toward the lane target in
 * Player.xPosition.
 */
using UnityEngine;
using System.Collections;

public class Mover : MonoBehaviour
{
    private Player player;
    private Energy energy;
    private SoundFX soundfx;
    private SpecialFX specialfx;
    private Ability ability;
    private Animation animations;
    void Awake()
    {
        player = GetComponent<Player>();
        energy = GetComponent<Energy>();
        soundfx = GetComponent<SoundFX>();
        specialfx = GetComponent<SpecialFX>();
        ability = GetComponent<Ability>();
        animations = GetComponent<Animation>();
    }

    void Start()
    {
        StartCoroutine(startSliding());
    }

    IEnumerator startSliding()
    {
        yield return new WaitForSeconds(0.2f);
        player.setMove(true);
        GetComponentInChildren<Animator>().SetBool("isStanding", false);
        GetComponentInChildren<Animator>().SetBool("isIdle", true);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            LeftLane();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            RightLane();
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Jump(player.jumpForce);
        }
        if (Input.GetKeyDown(KeyCode.F))
        {
            ability.use();
        }
    }

    public void MoveForward()
    {
        GravityForce(player.gravity);
        if (player.speed > 0)
        {
            // When speed is negative, Vector3.back times a negative speed also points forward, so
            // the player never moves backward. A speed of 0 gives no motion.
            transform.Translate(Vector3.forward * Time.deltaTime * (player.speed));
        }
        else
        {
            transform.Translate(Vector3.back * Time.deltaTime * (player.speed));
        }
    }

    public void Jump(float _jumpForce = 15.0f)
    {
        if (player.grounded)
        {
            // The jump keeps the current forward velocity and replaces x and y. It only happens
            // while grounded, which Player sets from trigger contacts.
            player.GetComponent<Rigidbody>().velocity = new Vector3(0, _jumpForce, GetComponent<Rigidbody>().velocity.z);
            soundfx.play(0);
            GetComponentInChildren<Animator>().Play("JumpUp");
        }
    }

    public void LeftLane()
    {
        if (player.grounded)
        {
            player.GetComponent<Rigidbody>().velocity = new Vector3(0.0f, player.switchLaneJumpForce, GetComponent<Rigidbody>().velocity.z);
        }
        // The lane target changes even in the air; only the hop needs the ground. Nothing here
        // bounds xPosition, so each press keeps stepping it.
        player.xPosition--;
        GetComponentInChildren<Animator>().Play("JumpLeft");
        soundfx.play(1);
    }

    public void RightLane()
    {
        if (player.grounded)
        {
            player.GetComponent<Rigidbody>().velocity = new Vector3(0.0f, player.switchLaneJumpForce, GetComponent<Rigidbody>().velocity.z);
        }
        player.xPosition++;
        GetComponentInChildren<Animator>().Play("JumpRight");
        soundfx.play(1);
    }

    public void SwitchLane()
    {
        Vector3 pos = transform.position;
        // x moves at most driftSpeed * deltaTime per step. For example, driftSpeed 10 with a 0.02
        // s step moves 0.2 units.
        pos.x = Mathf.MoveTowards(pos.x, player.xPosition, player.driftSpeed * Time.deltaTime);
        transform.position = pos;
    }

    void GravityForce(float gravity)
    {
        if (player.gravitySwitch)
        {
            // This adds gravity scaled by player.gravity on top of any gravity the Rigidbody
            // already applies. gravitySwitch turns off only this extra force.
            GetComponent<Rigidbody>().AddForce(gravity * Physics.gravity);
        }
    }
}
