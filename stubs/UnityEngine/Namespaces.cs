// A plain stand-in for the Unity engine, not the engine: its other namespaces that src/ names.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    // The host registers a builder for each scene; a scene loads at the end of the frame.
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> builders = new();
        public static string loadedScene;
        internal static string next;
        public static void LoadScene(string sceneName) => next = sceneName;
    }
}
