// Stand-in for Unity: scene loading. A load takes effect at the next frame and destroys the scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        // no build list: a scene's build index is the order in which it was first loaded
        static readonly List<string> buildIndexes = new List<string>();
        static Scene active;
        static string pending;
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => active;
        /// <summary>
        /// Any name loads here; Unity loads only scenes in the build.
        /// </summary>
        public static void LoadScene(string sceneName) => pending = sceneName;
        public static void LoadSceneAsync(int sceneBuildIndex) => pending = buildIndexes[sceneBuildIndex];

        internal static void LoadPending()
        {
            if (pending == null)
                return;
            if (!buildIndexes.Contains(pending))
                buildIndexes.Add(pending);
            active = new Scene { name = pending, buildIndex = buildIndexes.IndexOf(pending) };
            pending = null;
            GameObject.live.Clear();
            sceneLoaded?.Invoke(active);
        }
    }
}
