/*
 * Sound as the code drives it: SoundManager (a Singleton) owns one SoundController and keeps the
 * paused categories; SoundController keeps which sounds play. Nothing is heard here.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager
{
    public SoundController soundController;

    public readonly HashSet<byte> pausedCategories = new HashSet<byte>();

    public SoundManager()
    {
        var go = new GameObject("SoundManager");
        Object.DontDestroyOnLoad(go);
        soundController = go.AddComponent<SoundController>();
    }

    public void Play(int soundId, Vector3 position)
    {
        soundController.Play(soundId);
    }

    public void PauseByCategory(byte category)
    {
        pausedCategories.Add(category);
    }

    public void RecoverByCategory(byte category)
    {
        pausedCategories.Remove(category);
    }
}

public class SoundController : MonoBehaviour
{
    public readonly List<string> playing = new List<string>();

    public void Play(int soundId)
    {
        Play(soundId.ToString());
    }

    public void Play(string soundName)
    {
        if (!playing.Contains(soundName)) playing.Add(soundName);
    }

    public bool IsPlaying(int soundId)
    {
        return playing.Contains(soundId.ToString());
    }

    public void Stop(int soundId)
    {
        playing.Remove(soundId.ToString());
    }

    public void StopAll()
    {
        playing.Clear();
    }
}

/// <summary>The mixer groups that sounds play in; PauseByCategory/RecoverByCategory take one as a byte.</summary>
public enum GameMixerType : byte
{
    Master,
    Music,
    SFX,
}

public static class GameMixerTypeExtensions
{
    public static byte ToByte(this GameMixerType type)
    {
        return (byte)type;
    }
}
