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
        audioSource.PlayOneShot(Resources.Load<AudioClip>(sound.ToString()));
    }
}
