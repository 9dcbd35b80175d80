/*
 * Plays one-shot sounds on the music source and toggles background music; clips needs entries at
 * index 0 and 2.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource bgmAudio;
    public AudioSource music;
    public AudioClip[] clips;
    private bool buttonState = true;

    public void ButtonClick()
    {
        // buttonState starts true, so the first click stops the background music.
        buttonState = !buttonState;
        music.clip = clips[0];
        music.Play();
        if (!buttonState)
        {
            bgmAudio.Stop();
        }
        else
        {
            bgmAudio.Play();
        }
    }

    public void MonsterKilledAudioPlay()
    {
        music.clip = clips[2];
        music.Play();
        Debug.Log("monster killed audio play");
    }
}
