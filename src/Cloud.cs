/*
 * Moves the object backward every frame at a speed re-rolled each frame as a whole number, 1 or 2,
 * because the integer Random.Range excludes its upper bound.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{
    void Update()
    {
        int rand = UnityEngine.Random.Range(1, 3);
        transform.Translate(Vector3.back * Time.deltaTime * rand);
    }
}
