// Stand-in for the Unity engine: only the members this project calls.
using System.Collections.Generic;

namespace UnityEngine
{
    // The host's stand-in for the project's Resources folder.
    public static partial class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

        // A GameObject registered here leaves the scene, with its children.
        public static void Register(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject go)
            {
                Engine.SetInScene(go, false);
            }
        }

        public static Object Load(string path) => assets.TryGetValue(path, out Object asset) ? asset : null;

        // Unregistered art (Sprite, AudioClip) comes back as a blank placeholder named by its path.
        public static T Load<T>(string path) where T : Object
        {
            if (assets.TryGetValue(path, out Object asset))
            {
                return asset as T;
            }
            if (typeof(T) != typeof(Sprite) && typeof(T) != typeof(AudioClip))
            {
                return null;
            }
            string key = typeof(T).Name + ":" + path;
            if (!placeholders.TryGetValue(key, out Object blank))
            {
                blank = typeof(T) == typeof(Sprite) ? new Sprite() : new AudioClip();
                blank.name = path;
                placeholders[key] = blank;
            }
            return (T)blank;
        }

        // Forgotten GameObject assets count as destroyed, so game statics that held them read null.
        internal static void Clear()
        {
            foreach (Object asset in assets.Values)
            {
                if (asset is GameObject go)
                {
                    Engine.DestroyNow(go);
                }
            }
            assets.Clear();
            placeholders.Clear();
        }
    }
}
