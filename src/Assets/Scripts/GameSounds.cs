/*
 * Plays a sound effect by loading the clip matching the Sound value onto a new temporary object,
 * which is destroyed after the clip's length.
 */
using UnityEngine;

public static class soundManager {
     public enum Sound {
        PlayerJump,
        PlayerStep,
        Slowdown,
        Stop,
        Resume,
        RobberJump,
        Victory,
        Lose
    }

    public static void PlaySound(Sound sound) {
        GameObject soundGameObject = new GameObject("Sound");
        AudioSource audioSource = soundGameObject.AddComponent<AudioSource>();
        // Each enum name must match a clip name under Resources.
        AudioClip clip = Resources.Load<AudioClip>(sound.ToString());
        audioSource.PlayOneShot(clip);
        //remove the object once its clip has played
        Object.Destroy(soundGameObject, clip.length);
    }
}
