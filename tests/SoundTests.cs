using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void StepsJumpsAndStoppedTimePlayOnceOnObjectsThatGo()
    {
        Level.Load("Level1");
        Input.SetAxis("Horizontal", 1);
        Level.Frames(1);
        // The step plays on its own object, named after the clip.
        Assert.Equal(new[] { "Sound: PlayerStep" }, Played());
        // still walking: no new step, and the last sound's object, its clip blank here, is gone
        Input.PressKey(KeyCode.Space);
        Level.Frames(1);
        Assert.Equal(new[] { "Sound: PlayerJump" }, Played());

        GameObject.Find("player").transform.position = new Vector3(0, 3);
        Input.SetMouseButton(0, true);
        List<string> played = new List<string>();
        for (int i = 0; i < 100; i++)
        {
            Level.Frames(1);
            played.AddRange(Played());
        }
        Assert.Equal(0, Time.timeScale);
        // Over 100 frames each sound plays once, even though the button is held.
        Assert.Equal(new[] { "Sound: Slowdown", "Sound: Stop" }, played);
    }

    // each live sound object with the clips its source played
    static string[] Played() => Object.FindObjectsOfType<AudioSource>()
        .Select(source => source.gameObject.name + ": " + string.Join(", ", source.played.Select(clip => clip.name))).ToArray();
}
