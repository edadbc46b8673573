using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Music and sound effects. One per scene; the first one is kept across scene loads so the music
/// goes on, and later copies remove themselves. Clips are found by name (the StringHelper sound
/// names and the music names "Lobby", "InGame", "BuildUp").
/// </summary>
public class AudioAssistant : MonoBehaviour
{
    public static AudioAssistant instance;

    const string KEY_MUSIC_VOLUME = "MusicVolume";
    const string KEY_SFX_VOLUME = "SFXVolume";

    [SerializeField] private AudioSource musicSource;
    [SerializeField] private AudioSource sfxSource;

    /// <summary>
    /// Clips set on the prefab; any other name gets a blank clip of that name on first use.
    /// </summary>
    [SerializeField] private List<AudioClip> listClips = new List<AudioClip>();

    public float musicVolume = 1f;
    public float sfxVolume = 1f;

    /// <summary>
    /// Name of the music playing now, empty when none.
    /// </summary>
    public string currentMusic = string.Empty;

    private Dictionary<string, AudioClip> dicClips;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        musicVolume = LoadVolume(KEY_MUSIC_VOLUME);
        sfxVolume = LoadVolume(KEY_SFX_VOLUME);

        if (musicSource == null) musicSource = gameObject.AddComponent<AudioSource>();
        if (sfxSource == null) sfxSource = gameObject.AddComponent<AudioSource>();
        musicSource.loop = true;
        musicSource.volume = musicVolume;
        sfxSource.loop = false;
        sfxSource.volume = sfxVolume;
    }

    /// <summary>
    /// Plays a one-shot sound effect by name at the saved effect volume. Does nothing before an
    /// AudioAssistant exists.
    /// </summary>
    public static void Shot(string clip)
    {
        if (instance == null || string.IsNullOrEmpty(clip)) return;
        instance.PlayShot(clip);
    }

    void PlayShot(string clipName)
    {
        AudioClip clip = GetClip(clipName);
        if (sfxVolume <= 0f) return;
        sfxSource.PlayOneShot(clip, sfxVolume);
    }

    /// <summary>
    /// Loops the named music. The same music already playing is not restarted.
    /// </summary>
    public void PlayMusic(string musicName)
    {
        if (string.IsNullOrEmpty(musicName)) return;
        if (currentMusic == musicName && musicSource.isPlaying) return;
        currentMusic = musicName;
        musicSource.Stop();
        musicSource.clip = GetClip(musicName);
        musicSource.loop = true;
        musicSource.volume = musicVolume;
        musicSource.Play();
    }

    public void ChangeMusicVolume(float value)
    {
        musicVolume = Mathf.Clamp01(value);
        musicSource.volume = musicVolume;
        SaveVolume(KEY_MUSIC_VOLUME, musicVolume);
    }

    public void ChangeSFXVolume(float value)
    {
        sfxVolume = Mathf.Clamp01(value);
        sfxSource.volume = sfxVolume;
        SaveVolume(KEY_SFX_VOLUME, sfxVolume);
    }

    /// <summary>
    /// The clip of that name: from the prefab list, else a blank clip made once and kept.
    /// </summary>
    public AudioClip GetClip(string clipName)
    {
        if (dicClips == null)
        {
            dicClips = new Dictionary<string, AudioClip>();
            for (int i = 0; i < listClips.Count; i++)
            {
                if (listClips[i] != null && !dicClips.ContainsKey(listClips[i].name))
                    dicClips.Add(listClips[i].name, listClips[i]);
            }
        }
        AudioClip clip;
        if (dicClips.TryGetValue(clipName, out clip) && clip != null) return clip;
        clip = AudioClip.Create(clipName, 44100, 1, 44100, false);
        dicClips[clipName] = clip;
        return clip;
    }

    static float LoadVolume(string key)
    {
        float value;
        if (PlayerPrefs.HasKey(key) &&
            float.TryParse(PlayerPrefs.GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            return Mathf.Clamp01(value);
        }
        return 1f;
    }

    static void SaveVolume(string key, float value)
    {
        PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
        PlayerPrefs.Save();
    }
}
