/*
 * Keeps one instance alive across scene loads: the first to wake claims the static slot and
 * survives loads, and any later duplicate destroys its own GameObject in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicSingleton : UnityEngine.MonoBehaviour
{
    [NonSerialized]
    private static MusicSingleton instance;
    public MusicSingleton()
    {
    }

    public void Awake()
    {
        if (MusicSingleton.instance != null && MusicSingleton.instance != this) UnityEngine.Object.Destroy(base.gameObject);
        else
        {
            MusicSingleton.instance = this;
            UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        }
    }

    public static MusicSingleton GetInstance() => MusicSingleton.instance;

    public void Update()
    {
    }
}
