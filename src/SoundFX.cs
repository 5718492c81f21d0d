/*
 * Plays clips by index from audioClip on this object's AudioSource.
 */
using UnityEngine;

public class SoundFX : MonoBehaviour
{
    private AudioSource audioSource;
    public AudioClip[] audioClip;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// One-shot playback lets sounds overlap. Otherwise the clip replaces the source's current clip
    /// and restarts it, and stop can end it. The index must be within audioClip.
    /// </summary>
    public void play(int _index, bool _oneShot = true)
    {
        if (_oneShot)
        {
            audioSource.PlayOneShot(audioClip[_index]);
        }
        else
        {
            audioSource.clip = audioClip[_index];
            audioSource.Play();
        }
    }

    public void stop()
    {
        audioSource.Stop();
    }
}
