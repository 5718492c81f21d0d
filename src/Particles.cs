/*
 * Checks every frame whether the parent Player is grounded, playing the particle system while it
 * is and stopping it while airborne. The object must be a direct child of the player.
 */
using UnityEngine;

public class Particles : MonoBehaviour
{
    private Player player;
    private ParticleSystem particle;
    void Awake()
    {
        player = transform.parent.GetComponent<Player>();
        particle = GetComponent<ParticleSystem>();
    }

    void Update()
    {
        if (player.grounded)
        {
            enableParticles(true);
        }
        else
        {
            enableParticles(false);
        }

    }

    void enableParticles(bool _switch)
    {
        if (_switch)
        {
            particle.Play();
        }
        else
        {
            particle.Stop();
        }
    }
}
