using Hive;
using UnityEngine;

/// <summary>
/// Plays sound effects while sound is on. Created on first use.
/// </summary>
public class SoundManager : MonoBehaviour {
    private static SoundManager _instance;
    private AudioSource source;

    public static SoundManager Instance {
        get {
            if (_instance == null) {
                _instance = FoundationBase.GetExtensionComponentInstance<SoundManager>("SoundManager");
            }
            return _instance;
        }
    }

    void Awake() {
        source = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Plays the clip at the resource path once, or over and over with loop.
    /// </summary>
    public void PlaySfx(string path, bool loop = false) {
        if (!PlayerData.Instance.SfxEnabled) {
            return;
        }
        AudioClip clip = Resources.Load<AudioClip>(path);
        if (loop) {
            AudioSource looping = gameObject.AddComponent<AudioSource>();
            looping.clip = clip;
            looping.loop = true;
            looping.Play();
        } else {
            source.PlayOneShot(clip);
        }
    }
}
