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
        SceneManager.sceneLoaded += BuildTitle;
        SceneManager.LoadScene("Title");
        Engine.Frame();
        Engine.Frame();
        Assert.Equal("Title", SceneManager.GetActiveScene().name);

        Input.PressKey(KeyCode.Return);
        Engine.Frame();
        Engine.Frame();
        SceneManager.sceneLoaded -= BuildTitle;
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
    }

    static void BuildTitle(Scene scene)
    {
        if (scene.name == "Title")
            new GameObject("title").AddComponent<startGame>();
    }
}
