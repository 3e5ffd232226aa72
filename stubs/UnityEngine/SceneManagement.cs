// Stand-in for Unity's scene loading; not the real engine. The host registers one builder per build
// index, as Unity's build settings list scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        // The host's: the scene builders by build index.
        internal static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static int pending = -1;
        static int active = -1;

        /// <summary>At the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            pending = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }

        /// <summary>Every root not kept by DontDestroyOnLoad goes, then the scene is built and woken.</summary>
        internal static void Load()
        {
            active = pending;
            pending = -1;
            foreach (GameObject root in Player.roots.ToArray())
            {
                if (!root.keep) Object.Destroy(root);
            }
            Player.EndOfFrame();
            Player.building = true;
            try
            {
                builders[active]();
            }
            finally
            {
                Player.building = false;
            }
            foreach (GameObject root in Player.roots.ToArray()) Player.Awaken(root);
        }
    }
}
