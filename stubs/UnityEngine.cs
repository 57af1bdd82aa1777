// Stand-in for the Unity engine: game objects in one scene that keep the values set on them.
// Nothing is drawn. Every transform is a RectTransform, as on a UI object.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public record struct Vector2(float x, float y);
    public record struct Vector4(float x, float y, float z, float w);

    public class Component {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component {
        public Transform parent;
        public void SetParent(Transform parent, bool worldPositionStays) => this.parent = parent;
    }

    public class RectTransform : Transform {
        public Vector2 pivot, anchoredPosition, anchorMin, anchorMax, sizeDelta, offsetMax, offsetMin;
    }

    public class GameObject {
        public static readonly List<GameObject> Scene = [];
        private readonly List<Component> components = [];
        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform => GetComponent<Transform>();

        public GameObject(string name = "New Game Object") {
            this.name = name;
            Scene.Add(this);
            AddComponent<RectTransform>();
        }

        public static GameObject Find(string name) => Scene.Find(o => o.activeSelf && o.name == name);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Attaches a new T and runs its Awake, as Unity does when a component is added.</summary>
        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }
    }
}
