// Stands in for the Unity engine: the orthographic camera, renderers, materials, meshes, text and audio.
// Nothing is drawn or heard; each keeps the state that the scripts set and read.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float nearClipPlane = 0.3f;

        public static Camera main => Scene.Live<Camera>().FirstOrDefault(c => c.enabled);

        // The camera looks along +z; z of the screen point is the depth in front of it.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * w, c.y + (p.y / Screen.height * 2 - 1) * h, c.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), new Vector3(0, 0, 1));
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Vector2[] uv = new Vector2[0];
        public Vector3[] normals = new Vector3[0];

        public void Clear()
        {
            vertices = new Vector3[0];
            triangles = new int[0];
            uv = new Vector2[0];
            normals = new Vector3[0];
        }

        // Each vertex gets the sum of the faces around it, made unit length.
        public void RecalculateNormals()
        {
            normals = new Vector3[vertices.Length];
            for (int i = 0; i + 2 < triangles.Length; i += 3)
            {
                Vector3 a = vertices[triangles[i]];
                Vector3 n = Vector3.Cross(vertices[triangles[i + 1]] - a, vertices[triangles[i + 2]] - a);
                for (int k = 0; k < 3; k++) normals[triangles[i + k]] += n;
            }
            for (int i = 0; i < normals.Length; i++)
                if (normals[i].magnitude > 0) normals[i] /= normals[i].magnitude;
        }

        // Colliders measure the vertices themselves, and nothing is drawn, so these have nothing to do.
        public void RecalculateBounds() { }
        public void Optimize() { }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        float played;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            played = 0;
            isPlaying = clip != null;
        }

        public void Stop() => isPlaying = false;

        // A clip that does not loop stops once its length has played.
        internal void Advance(float seconds)
        {
            if (!isPlaying) return;
            played += seconds;
            if (played >= clip.length)
            {
                if (loop) played %= clip.length;
                else isPlaying = false;
            }
        }
    }
}
