using Hive;
using UnityEngine;

/// <summary>
/// Plays sound effects while sound is on. Created on first use.
/// </summary>
public class SoundManager : MonoBehaviour {
    private static SoundManager _instance;

    public static SoundManager Instance {
        get {
            if (_instance == null) {
                _instance = FoundationBase.GetExtensionComponentInstance<SoundManager>("SoundManager");
            }
            return _instance;
        }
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
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.clip = clip;
            source.loop = true;
            source.Play();
        } else {
            GetComponent<AudioSource>().PlayOneShot(clip);
        }
    }
}
