/*
 * Plays clips from AudioCp by index through a pool of AudioSource components on the manager's
 * GameObject, reusing a source that has stopped and adding a new one only when every source is
 * busy. Switch stores a sound on/off flag in PlayerPrefs under "SoundSwitch" and mutes or unmutes
 * everything through AudioListener.volume. Awake applies the stored flag and sets the static
 * Instance that Play and Stop read, so neither may run before Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Static and shared by all members; Play only ever adds to it, and nothing here removes
    /// entries.
    /// </summary>
    static List<AudioSource> AudioSrc = new List<AudioSource>();
    public static AudioManager Instance;
    public AudioClip[] AudioCp;
    public static bool Switch
    {
        get
        {
            if (PlayerPrefs.GetInt("SoundSwitch", 1) == 1)
                return true;
            else
                return false;
        }
        set 
        {
            if (value)
                AudioListener.volume = 1;
            else
                AudioListener.volume = 0;
            // Casting the volume just set gives 1 or 0, so the stored value matches what the
            // getter compares against 1.
            PlayerPrefs.SetInt("SoundSwitch", (int)AudioListener.volume);
        }
    }
    public static bool IsPlaying
    {
        get
        {
            foreach (AudioSource Asrc in AudioSrc)
            {
                if (Asrc.isPlaying)
                    return true;
            }
            return false;
        }
    }

    private void Awake()
    {
        Instance = this;
        if (Switch)
            AudioListener.volume = 1;
        else
            AudioListener.volume = 0;
    }

    public static void Play(int id, bool loop = false)
    {
        // The first idle source is reused; e.g. with two sources where only the second is playing,
        // the first takes the new clip.
        foreach (AudioSource Asrc in AudioSrc)
        {
            if (!Asrc.isPlaying)
            {
                Asrc.clip = Instance.AudioCp[id];
                Asrc.volume = VolumeCtrl(id);
                Asrc.loop = loop;
                Asrc.Play();
                return;
            }
        }
        // Reached only when every pooled source is playing, or the pool is empty; e.g. two busy
        // sources means a third AudioSource is added and plays the clip.
        AudioSrc.Add(Instance.gameObject.AddComponent<AudioSource>());
        // playOnAwake is turned off so the new component plays only through the explicit Play
        // below.
        AudioSrc[AudioSrc.Count - 1].playOnAwake = false;
        AudioSrc[AudioSrc.Count - 1].clip = Instance.AudioCp[id];
        AudioSrc[AudioSrc.Count - 1].volume = VolumeCtrl(id);
        AudioSrc[AudioSrc.Count - 1].loop = loop;
        AudioSrc[AudioSrc.Count - 1].Play();
    }
    public static void Stop(int id)
    {
        foreach (AudioSource asrc in AudioSrc)
        {
            // Every playing source whose clip is AudioCp[id] stops, so several copies of one clip
            // all end together.
            if (asrc.isPlaying && asrc.clip == Instance.AudioCp[id])
                asrc.Stop();
        }
    }
    private static float VolumeCtrl(int id)
    {
        // Indices 5 through 12 play at volume 0.7 and every other index at 1.
        switch (id)
        {
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
                return 0.7f;
            default:
                return 1;
        }
    }
}
