/*
 * Serializable settings for one named clip, with its volume, pitch and a runtime AudioSource slot.
 */
using UnityEngine;
using System;

[Serializable]
public class Sounds
{
    public string name;
    public float volume;
    public AudioClip clip;
    public float pitch;
    [HideInInspector]
    public AudioSource audio;
}
