/*
 * Attaches a booster effect as a child on Boost and removes it on unBoost. While ready is set, it
 * fires a new shooter object forward at 30 units per second every frame.
 */
using UnityEngine;

public class SpecialFX : MonoBehaviour
{
    public GameObject booster;
    public GameObject shooter;
    private GameObject instance;
    private bool ready;

    void Update()
    {
        if (ready)
        {
            Shooter();
        }
    }

    public void setReady(bool _bool)
    {
        ready = _bool;
    }

    public void Boost()
    {
        // Calling Boost twice keeps only the newest booster in instance, so unBoost removes only
        // that one.
        instance = Instantiate(booster, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
        instance.transform.parent = transform;
    }

    public void unBoost()
    {
        // instance holds the booster; Shooter keeps each shot in a local of its own.
        Destroy(instance);
    }

    public void Shooter()
    {
        GameObject instance = Instantiate(shooter, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
        // The shooter prefab must have a Rigidbody.
        instance.GetComponent<Rigidbody>().velocity = transform.forward * 30;
        Debug.Log(instance.transform.position.z);
    }
}
