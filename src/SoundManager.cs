using UnityEngine;

/// <summary>
/// Plays the music through the one AudioSource on its object. The flags stay true until Main
/// loads the settings.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance = null;

    public static bool EnableSfx = true;

    public static bool EnableMusic = true;

    public static bool EnableVibration = true;

    private AudioSource audioSource;

    private void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Nothing plays while the music is disabled.
    /// </summary>
    public void PlayMusic(AudioClip clip, bool loop)
    {
        if (EnableMusic)
        {
            audioSource.clip = clip;
            audioSource.loop = loop;
            audioSource.Play();
        }
    }

    public void StopMusic()
    {
        audioSource.Stop();
    }

    /// <summary>
    /// Stops all that it plays, which is the music alone.
    /// </summary>
    public void Stop()
    {
        StopMusic();
    }
}
