/*
 * Runs the fill-hole power-up. For each lane in Generation it creates a short-lived trigger sensor
 * at that lane's x and the player's rounded z, and attaches a FillHole component that does the
 * work. It then removes every object tagged Enemy. Generation is only looked up in Start, so
 * FillHole must not be called before then.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour
{
    private Generation generation;
    private SoundFX soundfx;
    private GameObject generator;
    private GameObject sensor;
    public bool sensorActive;

    void Start()
    {
        generator = transform.GetComponent<Player>().gameManager.GetComponent<GameManager>().generator;
        generation = generator.GetComponent<Generation>();
        soundfx = generator.GetComponent<SoundFX>();
    }

    public void FillHole(float _duration)
    {
        for (int index = 0; index < generation.lanesMax; index++)
        {
            float sensorZ = Mathf.Round(transform.position.z);
            sensor = new GameObject("Po_FillHole");
            sensor.transform.position = new Vector3(generation.lanesCoord[index], 0.0f, sensorZ);
            sensor.AddComponent<BoxCollider>().isTrigger = true;
            // Trigger messages need a Rigidbody on one side. This one has gravity off and
            // continuous detection, so the sensor stays in place and still registers contacts.
            sensor.AddComponent<Rigidbody>().useGravity = false;
            sensor.GetComponent<Rigidbody>().collisionDetectionMode = CollisionDetectionMode.Continuous;
            // index tells FillHole which lane to work on. The sensor lives for _duration seconds,
            // which is 0.3 at both calls in this code.
            sensor.AddComponent<FillHole>().index = index;
            sensor.transform.localScale = new Vector3(0.5f, 1.0f, 0.5f);
            Destroy(sensor, _duration);
        }
        GameObject[] enemys = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject enemy in enemys)
        {
            Destroy(enemy);
        }
    }
}
