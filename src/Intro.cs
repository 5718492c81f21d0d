/*
 * Plays the TitleFly animation clip once when the scene starts.
 */
using UnityEngine;

public class Intro : MonoBehaviour {
    void Start() {
        GetComponent<Animation>().Play("TitleFly");
    }
    void Update() {
        
    }
}
