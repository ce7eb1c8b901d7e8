/*
 * Plays music and one-shot sounds from clips loaded from Resources by name, on two AudioSources
 * made in Awake. It checks the saved on or off flags before each play.
 */
using UnityEngine;
using Rooster;

/// <summary>
/// Script Name: SoundManager.cs
/// Script Function:
///     Music and sound, each on or off (saved, both on at first).
/// </summary>
public class SoundManager : SingletonGame<SoundManager>
{
    private AudioSource music, sound;

    void Awake()
    {
        music = gameObject.AddComponent<AudioSource>();
        sound = gameObject.AddComponent<AudioSource>();
    }

    public bool IsMusicOn
    {
        get { return PlayerPrefs.GetInt("music", 1) == 1; }
    }

    public bool IsSoundOn
    {
        get { return PlayerPrefs.GetInt("sound", 1) == 1; }
    }

    /// <summary>
    /// Only saves the flag; music resumes at the next PlayMusic call.
    /// </summary>
    public void MusicOn()
    {
        PlayerPrefs.SetInt("music", 1);
    }

    public void MusicOff()
    {
        PlayerPrefs.SetInt("music", 0);
        music.Stop();
    }

    public void SoundOn()
    {
        PlayerPrefs.SetInt("sound", 1);
    }

    public void SoundOff()
    {
        PlayerPrefs.SetInt("sound", 0);
    }

    public void PlaySound(string name)
    {
        if (IsSoundOn)
        {
            // Loads the clip on every call; a sound off flag skips the load as well.
            sound.PlayOneShot(Resources.Load<AudioClip>(name));
        }
    }

    public void PlayMusic(string name)
    {
        if (IsMusicOn)
        {
            music.clip = Resources.Load<AudioClip>(name);
            music.Play();
        }
    }
}
