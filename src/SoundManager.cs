/*
 * Keeps the first instance as a static singleton and, on blop, plays the first AudioSource on this
 * object.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource[] allSounds;

    private void Awake()
    {
        if (!Instance)
        {
            Instance = this;
        }
    }

    void Start()
    {
        allSounds = GetComponents<AudioSource>();
    }

    public void blop()
    {
        allSounds[0].Play();
    }
}
