/*
 * Polls static flags each fixed step, plays the kill or player-death clip, and clears the flag.
 */
using UnityEngine;

public class SurvivalAudio : MonoBehaviour
{
    public AudioSource music;
    public AudioClip[] clips;

    void FixedUpdate()
    {
        if (EnemyIfDead2.isKill) {
            music.clip = clips[0];
            music.Play();
            EnemyIfDead2.isKill = false;
        }
        if (Enemy.playerDeadAudioPlay) {
            music.clip = clips[1];
            // If both flags are set in one step, this second Play replaces the kill clip.
            music.Play();
            Enemy.playerDeadAudioPlay = false;
        }
    }
}
