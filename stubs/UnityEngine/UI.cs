// Stands in for the Unity engine: the UI parts and the scene manager that the scripts in src/ call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    /// <summary>Builds each scene with the builder that the host registered for its index.</summary>
    public static class SceneManager
    {
        static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static Scene active = new Scene { buildIndex = -1 };
        static int? pending;

        public static void Register(int buildIndex, Action build) => builders[buildIndex] = build;

        public static Scene GetActiveScene() => active;

        /// <summary>At the end of the frame the current scene's objects go and the scene of that index is built.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void LoadPending()
        {
            if (pending == null) return;
            active.buildIndex = pending.Value;
            pending = null;
            PlayerLoop.Build(builders[active.buildIndex]);
        }
    }
}
