// A plain stand-in for the Unity engine's assets: blank textures, sprites, sounds, materials and
// meshes that hold what the scripts set, and asset bundles that give a blank placeholder model.
// Nothing is drawn or played, and Unity's bundle format is not read.
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Cubemap : Texture { }

    public class Sprite : Object
    {
        public Texture2D texture = new Texture2D();
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => this.isPlaying = true;
    }

    /// <summary>
    /// Holds the textures, colours and floats set on it, by property name or id.
    /// </summary>
    public class Material : Object
    {
        static readonly List<string> propertyNames = new List<string>();
        readonly Dictionary<int, object> properties = new Dictionary<int, object>();

        internal static int PropertyToID(string name)
        {
            if (!propertyNames.Contains(name))
            {
                propertyNames.Add(name);
            }
            return propertyNames.IndexOf(name);
        }

        public Texture mainTexture => this.GetTexture("_MainTex");

        public void SetTexture(int nameID, Texture value) => this.properties[nameID] = value;
        public void SetTexture(string name, Texture value) => this.SetTexture(PropertyToID(name), value);
        public Texture GetTexture(string name) => this.properties.GetValueOrDefault(PropertyToID(name)) as Texture;
        public void SetColor(int nameID, Color value) => this.properties[nameID] = value;
        public Color GetColor(int nameID) => this.properties.GetValueOrDefault(nameID) is Color color ? color : default;
        public void SetFloat(int nameID, float value) => this.properties[nameID] = value;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];

        public void Clear()
        {
            this.vertices = new Vector3[0];
            this.triangles = new int[0];
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class AssetBundle : Object
    {
        /// <summary>
        /// Null when there is no file, else a bundle named after the file.
        /// </summary>
        public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new AssetBundle { name = Path.GetFileNameWithoutExtension(path) } : null;

        /// <summary>
        /// A blank placeholder model of that name, with a blank main texture, an asset outside the
        /// scene.
        /// </summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            var model = new GameObject(name, typeof(MeshRenderer));
            SceneManager.objects.Remove(model);
            model.GetComponent<MeshRenderer>().material = new Material();
            model.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", new Texture2D());
            return model as T;
        }
    }
}
