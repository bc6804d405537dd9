using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void AJumpPlaysPlayerJumpAndStoppedTimePlaysStopOnce()
    {
        Level.Load("Level1");
        Input.PressKey(KeyCode.Space);
        Level.Frames(1);
        Assert.Equal(new[] { "Sound: PlayerJump" }, Played());

        GameObject.Find("player").transform.position = new Vector3(0, 3);
        Input.SetMouseButton(0, true);
        Level.Frames(100);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "Sound: PlayerJump", "Sound: Slowdown", "Sound: Stop" }, Played());
    }

    // each sound object with the clips its source played
    static string[] Played() => Object.FindObjectsOfType<AudioSource>()
        .Select(source => source.gameObject.name + ": " + string.Join(", ", source.played.Select(clip => clip.name))).ToArray();
}
