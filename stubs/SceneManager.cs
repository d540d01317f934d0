// Stand-in for Unity's SceneManager: scenes are builders the Player registers, in build order.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();

        /// <summary>Registers a scene builder; its build index is the order added.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count)
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded");
                return;
            }
            Load(scenes[sceneBuildIndex].build);
        }

        public static void LoadScene(string sceneName)
        {
            int index = scenes.FindIndex(s => s.name == sceneName);
            if (index < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded");
                return;
            }
            Load(scenes[index].build);
        }

        /// <summary>
        /// Destroys the old roots and builds the new scene at once, where Unity's LoadScene
        /// completes in the next frame.
        /// </summary>
        static void Load(Action build)
        {
            foreach (GameObject root in Host.roots.ToArray())
            {
                if (!root.dontDestroyOnLoad)
                {
                    Object.Destroy(root);
                }
            }
            build();
        }
    }
}
