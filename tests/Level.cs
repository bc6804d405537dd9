using UnityEngine;
using UnityEngine.SceneManagement;

// loads scenes as the example builds them, time running and no key held
static class Level
{
    /// <summary>
    /// Hooked once, before the first load, so every scene is built the way the example builds it.
    /// </summary>
    static Level() => SceneManager.sceneLoaded += Scenes.Build;

    public static void Load(string sceneName)
    {
        Time.timeScale = 1;
        Input.SetAxis("Horizontal", 0);
        SceneManager.LoadScene(sceneName);
        Engine.Frame();
    }

    public static GameObject player => GameObject.Find("player");
    public static GameObject robber => GameObject.Find("robber");

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }
}
