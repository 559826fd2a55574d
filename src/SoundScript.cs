/*
 * Holds named clips and plays or stops them by name. Awake gives each entry its own AudioSource on
 * this object, set up with the entry's clip, volume and loop flag. Play and stop calls therefore
 * need Awake to have run first.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    public float volume;
    public bool loop;
    [HideInInspector]
    public AudioSource source;
}
public class SoundScript : MonoBehaviour
{
    public Sound[] audioClips;
    private void Awake()
    {
        foreach(Sound s in audioClips)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.loop = s.loop;
        }
    }
    public void PlaySound(string sound)
    {
        // Every entry with a matching name plays, and a name with no match does nothing.
        foreach(Sound s in audioClips)
        {
            if(s.name == sound)
            {
                s.source.Play();
            }
        }
    }
    public void StopSound(string sound)
    {
        foreach (Sound s in audioClips)
        {
            if (s.name == sound)
            {
                s.source.Stop();
            }
        }
    }
}
