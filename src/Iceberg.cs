/*
 * Makes an iceberg react to the player. On contact it tilts randomly by up to 8 degrees on each
 * axis, waits 0.3 seconds, then starts sinking through its Destroy component and plays a sound
 * from the player's SoundFX.
 */
using UnityEngine;
using System.Collections;

public class Iceberg : MonoBehaviour
{
    IEnumerator sinkIt(Collider collider)
    {
        float range = 8.0f;
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x + UnityEngine.Random.Range(-range, range), transform.localEulerAngles.y + UnityEngine.Random.Range(-range, range), transform.localEulerAngles.z + UnityEngine.Random.Range(-range, range));

        yield return new WaitForSeconds(0.3f);
        GetComponent<Destroy>().setInstantSink(true);
        collider.gameObject.GetComponent<SoundFX>().play(11);
    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Player")
        {
            StartCoroutine(sinkIt(collider));
        }
    }

    void OnTriggerStay(Collider collider)
    {
        if (collider.tag == "Player")
        {

        }
    }
}
