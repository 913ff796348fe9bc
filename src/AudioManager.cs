using UnityEngine;

/// <summary>
/// Keeps what is playing: the background music and the current sound effect with its loop count.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
    public enum SoundEfectCard
    {
        VONGQUAY,
        COIN_DROP
    }

    public bool isPlayingBG;
    public bool isPlayingSound;
    public SoundEfectCard currentSound;
    public int loop;
    public float pitch = 1f;

    public void PlayBGSound(bool play)
    {
        isPlayingBG = play;
    }

    public void PlaySound(SoundEfectCard sound, int loop = 1)
    {
        currentSound = sound;
        this.loop = loop;
        isPlayingSound = true;
    }

    /// <summary>
    /// Sound follows the game's speed, so a slowed game plays slower.
    /// </summary>
    public void ResetConfig(float timeScale)
    {
        pitch = timeScale;
    }

    public void StopSound()
    {
        isPlayingSound = false;
    }

    public void StopAllSound()
    {
        isPlayingSound = false;
        isPlayingBG = false;
    }
}
