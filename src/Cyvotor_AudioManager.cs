/*
 * Plays a sound setting's clip at the setting's volume through the AudioSource of the last manager
 * to wake, which Awake publishes as inter.
 */
using System;
using UnityEngine;

[Serializable]
public class Cyvotor_AudioSetting
{
    public AudioClip clip;
    public float volume = 1f;
}

public class Cyvotor_AudioManager : MonoBehaviour
{

    public static Cyvotor_AudioManager inter;

    public AudioSource audioSource;

    void Awake()
    {
        inter = this;
    }

    public void Play(Cyvotor_AudioSetting setting)
    {
        audioSource.PlayOneShot(setting.clip, setting.volume);
    }
}
