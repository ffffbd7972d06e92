/*
 * Plays music and effects through two AudioSource components that Awake adds to its own object: a
 * looping one for the background clip and one for one-shot effects. Awake also makes it the shared
 * Instance, and Start begins the music. Effects are played by clip, by name from audioClips, or at
 * a point through a separate temporary source.
 */
using System;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    public AudioClip bgClip;
    public AudioClip[] audioClips = new AudioClip[0];
    private AudioSource bgSource;
    private AudioSource effectSource;

    private void Awake()
    {
        Instance = this;
        bgSource = gameObject.AddComponent<AudioSource>();
        bgSource.loop = true;
        effectSource = gameObject.AddComponent<AudioSource>();
    }

    private void Start()
    {
        PlayBG();
    }

    public void PlayBG()
    {
        bgSource.clip = bgClip;
        bgSource.Play();
    }

    public void StopBG()
    {
        bgSource.Stop();
    }

    /// <summary>
    /// Turns the music off for false and on for true.
    /// </summary>
    public void SetMuteMusic(bool isOn)
    {
        bgSource.mute = !isOn;
    }

    public void GetPlayByAudioClip(AudioClip clip)
    {
        effectSource.PlayOneShot(clip);
    }

    public void GetPlayByName(string clipName)
    {
        // The name must match exactly. When no clip matches, Array.Find gives null and only a
        // warning is logged.
        AudioClip clip = Array.Find(audioClips, c => c.name == clipName);
        if (clip == null)
        {
            Debug.LogWarning("No audio clip named " + clipName);
            return;
        }
        GetPlayByAudioClip(clip);
    }

    public void GetPlay(AudioClip clip, Vector3 position, float volume)
    {
        // This does not go through effectSource, so SetMuteMusic and the sources' settings do not
        // affect it.
        AudioSource.PlayClipAtPoint(clip, position, volume);
    }
}
