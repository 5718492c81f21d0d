/*
 * A temporary lane sensor created by PowerUp.FillHole. Each physics step, while its z is less than
 * the generator's generation point z, it calls Platform.Instantiate for its lane at its rounded z.
 * When that call succeeds, the sensor steps one unit forward. While overlapping, it removes any
 * ground, enemy or moving obstacle it touches.
 */
using UnityEngine;

public class FillHole : MonoBehaviour
{
    private Platform platform;
    private GameObject generator;
    private Generation generation;
    public int index;
    public bool isEmpty;

    void Awake()
    {
        generator = GameObject.Find("_Generator");
        platform = generator.GetComponent<Platform>();
        generation = generator.GetComponent<Generation>();
        isEmpty = true;
    }

    void FixedUpdate()
    {
        if (transform.position.z < generation.getGenPoint().position.z)
        {
            if (platform.Instantiate(3, index, Mathf.Round(transform.position.z), true))
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 1);
            }
        }
    }

    void OnTriggerStay(Collider collider)
    {
        if (collider.tag == "Ground" || collider.tag == "Enemy" || collider.tag == "Obstacle_Moving")
        {
            Destroy(collider.gameObject);
        }
    }
}
