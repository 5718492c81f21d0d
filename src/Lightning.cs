/*
 * Shrinks the object's x and z scale toward zero at 1.5 per second and leaves y unchanged. A scale
 * of 3 vanishes in 2 seconds.
 */
using UnityEngine;

public class Lightning : MonoBehaviour
{
    private SoundFX soundfx;

    void Awake()
    {
        soundfx = GetComponent<SoundFX>();
    }
    void Update()
    {
        Vector3 size = transform.localScale;
        size.x = Mathf.MoveTowards(size.x, 0, 1.5f * Time.deltaTime);
        size.z = Mathf.MoveTowards(size.z, 0, 1.5f * Time.deltaTime);
        transform.localScale = size;
    }

    void OnTriggerEnter(Collider collider)
    {
    }
}
