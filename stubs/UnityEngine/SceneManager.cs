// Stand-in for the Unity engine: the scenes of the build settings, each laid out by a builder that
// the host registers; a load swaps the scene at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly List<string> names = new List<string>();
        static readonly List<Action> builders = new List<Action>();
        static int pending = -1;

        // Host side: adds a scene to the build order.
        public static void AddScene(string name, Action build)
        {
            names.Add(name);
            builders.Add(build);
        }

        public static void LoadScene(string sceneName)
        {
            int index = names.IndexOf(sceneName);
            if (index < 0)
            {
                throw new ArgumentException("Scene '" + sceneName + "' is not in the build settings");
            }
            pending = index;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
        }

        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            LoadScene(names[sceneBuildIndex]);
        }

        internal static void Swap()
        {
            if (pending >= 0)
            {
                int index = pending;
                pending = -1;
                Engine.Clear();
                Debug.Log("scene " + names[index]);
                builders[index]();
            }
        }
    }
}
