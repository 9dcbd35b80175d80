/*
 * Starts the assigned audio source playing once, when this object starts.
 */
using UnityEngine;

public class BGMStart : MonoBehaviour
{
    // 音源
    public AudioSource music;
    // 背景音乐
    public AudioClip clip;

    // 开始播放游戏界面背景音乐
    void Start()
    {
        music.Play();
    }
}
