// Stand-in for Unity's assets: Resources, TextAsset, Sprite, ScriptableObject, JsonUtility and the inspector attributes.
using System;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;

        public string text { get; }
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            // Only the one Resources folder directly under Application.dataPath is searched; Unity
            // merges every folder named Resources in the project.
            string full = Path.Combine(Application.dataPath, "Resources", path);
            string dir = Path.GetDirectoryName(full), stem = Path.GetFileName(full);
            string file = Directory.Exists(dir)
                ? Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
                    .FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == stem && Path.GetExtension(f) != ".meta")
                : null;
            if (file == null)
            {
                return null;
            }
            string ext = Path.GetExtension(file).ToLowerInvariant();
            bool image = ext == ".png" || ext == ".jpg" || ext == ".jpeg";
            if (image && typeof(T).IsAssignableFrom(typeof(Sprite)))
            {
                // The sprite holds only its name and no texture, unlike the Sprite Unity loads.
                return (T)(Object)new Sprite { name = stem };
            }
            if (!image && typeof(T).IsAssignableFrom(typeof(TextAsset)))
            {
                return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = stem };
            }
            return null;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            T obj = Activator.CreateInstance<T>();
            foreach (var f in typeof(T).GetFields())
            {
                if (f.GetValue(obj) == null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
                {
                    f.SetValue(obj, Activator.CreateInstance(f.FieldType));
                }
            }
            return obj;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            NumberHandling = JsonNumberHandling.AllowReadingFromString,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        /// <summary>
        /// System.Text.Json also maps public properties and skips private [SerializeField] fields,
        /// unlike Unity's JsonUtility, which works on serializable fields only.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);

        public static string ToJson(object obj) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header) => this.header = header;
    }
}
