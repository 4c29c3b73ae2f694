/*
 * Holds one named clip's inspector settings; AudioManager fills source and applies volume, pitch
 * and variances on each play.
 */
using UnityEngine.Audio;
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;

    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume = 0.75f;
    /// <summary>
    /// A variance of 0.1 lets each play vary by up to 5% either way.
    /// </summary>
    [Range(0f, 1f)]
    public float volumeVariance = 0.1f;

    [Range(0.1f, 3f)]
    public float pitch = 1f;
    [Range(0f, 1f)]
    public float pitchVariance = 0.1f;

    public bool loop;

    [HideInInspector]
    public AudioSource source;
    public AudioMixerGroup mixerGroup;
}
