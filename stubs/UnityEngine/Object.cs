// Stands in for the Unity engine's scene objects and components: only what src/ and the start call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a GameObject and its components into the scene. Fields of the copies that
        /// referred to the original or its components refer to the copy's own.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.components.Clear();
            Dictionary<object, object> own = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            own[source] = copy;
            foreach (Component c in source.components)
            {
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                own[c] = k;
                copy.components.Add(k);
            }
            copy.transform = (Transform)own[source.transform];
            foreach (Component k in copy.components)
            {
                foreach (FieldInfo f in k.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object v = f.GetValue(k);
                    if (v != null && own.ContainsKey(v))
                    {
                        f.SetValue(k, own[v]);
                    }
                }
            }
            return copy as T;
        }

        /// <summary>
        /// The object leaves the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => ((GameObject)obj).destroyed = true;
    }

    public class GameObject : Object
    {
        public Transform transform;
        public bool activeSelf = true;
        public List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>
        /// A new object joins the open scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    /// <summary>
    /// A child's world position is its parent's plus its localPosition; rotation is not modelled.
    /// </summary>
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void Translate(Vector3 translation) => localPosition = localPosition + translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>
    /// A box of this size, centred on its object.
    /// </summary>
    public class Collider2D : Component
    {
        public Vector3 size = new Vector3(1, 1);
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class AudioSource : Component
    {
        // The blank placeholder clip lasts a second.
        const float Length = 1;
        float playedAt = float.NegativeInfinity;

        public bool isPlaying => Time.timeSinceLevelLoad - playedAt < Length;

        public void Play() => playedAt = Time.timeSinceLevelLoad;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(0, 0, 0, 1);
    }
}
