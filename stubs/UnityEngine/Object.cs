// Stand-in for the Unity engine's scene objects (UnityEngine.dll), not the engine itself: only the
// members that this project's scripts call, so that they build and run outside the engine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>As in the engine, an object tests false once it is destroyed, or when null.</summary>
        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        /// <summary>
        /// Calls OnDestroy on the object's components that have woken and takes it out of the scene
        /// at once.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            foreach (Component component in obj.components)
            {
                if (component.awake)
                    Engine.Send(component, "OnDestroy");
                component.destroyed = true;
            }
            obj.destroyed = true;
            Engine.objects.Remove(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>Awake runs at once on an active object, else at its first SetActive(true).</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
                Wake(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
                foreach (Component component in components.ToArray())
                    Wake(component);
        }

        static void Wake(Component component)
        {
            if (!component.awake)
            {
                component.awake = true;
                Engine.Send(component, "Awake");
            }
        }

        /// <summary>Finds an active object by name; inactive ones are not seen.</summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        internal bool awake;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine up to its first yield; the engine's frames resume it.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class RectTransform : Transform
    {
    }

    public class CanvasRenderer : Component
    {
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera of an active object in the scene.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject obj in Engine.objects)
                    if (obj.activeSelf && obj.GetComponent<Camera>() is Camera camera && camera.enabled)
                        return camera;
                return null;
            }
        }
    }
}
