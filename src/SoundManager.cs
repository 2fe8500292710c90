using UnityEngine;

/// <summary>
/// Gives each entry of sounds its own AudioSource and plays an entry by name.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public Sounds[] sounds;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        foreach (Sounds s in sounds)
        {
            s.audio = gameObject.AddComponent<AudioSource>();
            s.audio.clip = s.clip;
            s.audio.volume = s.volume;
            s.audio.pitch = s.pitch;
        }
    }

    public void Play(string name)
    {
        foreach (Sounds s in sounds)
        {
            if (s.name == name)
            {
                s.audio.Play();
            }
        }
    }
}
