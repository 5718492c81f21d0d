/*
 * Plays a click sound whenever the Button on the same object is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIClick : MonoBehaviour
{
    public AudioClip sound;

    /// <summary>
    /// Both properties look the component up on every access rather than caching it.
    /// </summary>
    Button button { get { return GetComponent<Button>(); } }
    AudioSource source { get { return GetComponent<AudioSource>(); } }

    void Start ()
    {
        gameObject.AddComponent<AudioSource>();

        source.clip = sound;
        source.playOnAwake = false;
        
        button.onClick.AddListener (() => { Play (); } );
    }

    void Play ()
    {
        source.PlayOneShot (sound);
    }

}
