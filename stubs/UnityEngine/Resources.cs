// Stand-in for Unity's engine API: Resources.Load from the Resources folder next to the binaries.
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    // Art is not decoded: a sprite is its name.
    public class Sprite : Object
    {
    }

    public static class Resources
    {
        static readonly string root = Path.Combine(System.AppContext.BaseDirectory, "Resources");

        // Resources/<path>.txt as a TextAsset, Resources/<path>.png as a Sprite, else null.
        public static Object Load(string path)
        {
            string file = Path.Combine(root, path);
            if (File.Exists(file + ".txt"))
            {
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".txt") };
            }
            if (File.Exists(file + ".png"))
            {
                return new Sprite { name = Path.GetFileName(path) };
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }
}
