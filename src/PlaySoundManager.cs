/*
 * Music and sound have separate flags. SetMusic mutes the one music source, and PlayMusic still
 * starts a clip while music is off, only muted. SetSound mutes every live sound source, and while
 * sound is off PlayAudio creates nothing. Each PlayAudio gets its own source, tracked in
 * soundSources until DestroyAudio removes it. A one-shot sound reaches DestroyAudio through a
 * timed coroutine, and a looping one only through an explicit call or ClearAllLoopSource.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Music from Music/ on one looping source; sounds from Sound/ each on a source of its own, on a
/// child object that is removed when the sound ends (looping ones stay until removed).
/// Nothing new plays while sound is off.
/// </summary>
public class PlaySoundManager : MonoBehaviour
{
    private static PlaySoundManager instance;

    private AudioSource musicSource;
    private List<AudioSource> soundSources = new List<AudioSource>();
    private bool isMusicOn = true;
    private bool isSoundOn = true;

    public static PlaySoundManager Instance
    {
        get
        {
            // Only this getter sets the instance, and it does so on a new persistent object. A
            // PlaySoundManager placed in a scene is never recorded, so callers always get the
            // lazily made one.
            if (instance == null)
            {
                GameObject go = new GameObject("PlaySoundManager");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<PlaySoundManager>();
            }
            return instance;
        }
    }

    public void PlayMusic(string name)
    {
        AudioClip clip = ResourceManager.Load<AudioClip>("Music/" + name);
        // The music source is added to this object on the first call and reused afterwards, so a
        // later PlayMusic replaces the clip that is playing.
        if (musicSource == null)
        {
            musicSource = gameObject.AddComponent<AudioSource>();
        }
        musicSource.clip = clip;
        musicSource.loop = true;
        // Music started while off plays silently, so SetMusic(true) makes it audible part-way
        // through the track rather than from its start.
        musicSource.mute = !isMusicOn;
        musicSource.Play();
    }

    public void SetMusic(bool isOn)
    {
        isMusicOn = isOn;
        if (musicSource != null)
        {
            musicSource.mute = !isOn;
        }
    }

    public void SetSound(bool isOn)
    {
        isSoundOn = isOn;
        // Drops entries whose objects were destroyed elsewhere (they compare equal to null), so
        // the loop below only touches live sources.
        soundSources.RemoveAll(s => s == null);
        for (int i = 0; i < soundSources.Count; i++)
        {
            soundSources[i].mute = !isOn;
        }
    }

    public AudioClip GetClip(string name)
    {
        return ResourceManager.Load<AudioClip>("Sound/" + name);
    }

    public AudioSource PlayAudio(string name, float volume = 1, bool loop = false)
    {
        return PlayAudio(GetClip(name), volume, loop);
    }

    public AudioSource PlayAudio(AudioClip clip, float volume, bool loop)
    {
        if (!isSoundOn)
        {
            // Callers get null here and must check before using the returned source.
            return null;
        }
        GameObject go = new GameObject("Sound_" + clip.name);
        go.transform.SetParent(transform);
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.loop = loop;
        source.Play();
        soundSources.Add(source);
        if (!loop)
        {
            // WaitForSeconds uses scaled time, so with Time.timeScale at 0.5 a 2-second clip keeps
            // its object for 4 real seconds.
            StartCoroutine(YieldDestroy(source, clip.length));
        }
        return source;
    }

    IEnumerator YieldDestroy(AudioSource source, float time)
    {
        yield return new WaitForSeconds(time);
        DestroyAudio(source);
    }

    public void DestroyAudio(AudioSource source)
    {
        // A source that was already destroyed, for example by an explicit call before its
        // YieldDestroy fires, compares equal to null, so the second call does nothing.
        if (source == null)
        {
            return;
        }
        soundSources.Remove(source);
        source.Stop();
        Destroy(source.gameObject);
    }

    public void ClearAllLoopSource()
    {
        soundSources.RemoveAll(s => s == null);
        // FindAll copies the looping sources first, because DestroyAudio removes from soundSources
        // and would shift its indexes during the loop.
        List<AudioSource> loops = soundSources.FindAll(s => s.loop);
        for (int i = 0; i < loops.Count; i++)
        {
            DestroyAudio(loops[i]);
        }
    }
}
