/*
 * Checks that the title screen waits for Return. Two idle frames leave Title active, and two
 * frames after the press Level1 is active, since loads take effect a frame late.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// the stand-in's state is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartGameTests
{
    [Fact]
    public void ReturnOnTheTitleLoadsLevel1()
    {
        Level.Load("Title");
        Level.Frames(2);
        Assert.Equal("Title", SceneManager.GetActiveScene().name);

        Input.PressKey(KeyCode.Return);
        Level.Frames(2);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
    }
}
