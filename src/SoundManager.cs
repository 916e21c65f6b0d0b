/*
 * Plays or stops the main menu and selection screen music and the click sound through three
 * AudioSource fields set from outside; Awake stores each new instance in the static field, so the
 * latest one wins.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioSource mainMenuMusic;
    public AudioSource selectionScreenMusic;
    public AudioSource buttonClickSound;

    void Awake()
    {
        instance = this;
    }

    public void SetMainMenuMusic(bool play)
    {
        Play(mainMenuMusic, play);
    }

    public void SetSelectionScreenMusic(bool play)
    {
        Play(selectionScreenMusic, play);
    }

    public void PlayButtonClickSound()
    {
        buttonClickSound.Play();
    }

    void Play(AudioSource source, bool play)
    {
        if (play)
            source.Play();
        else
            source.Stop();
    }
}
