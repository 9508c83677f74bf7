// Stand-in of the Unity engine (UnityEngine): objects, game objects, components, transforms and coroutines.
// Only the members the game's scripts call; each behaves as Unity's does (a destroyed object equals null,
// Find sees active objects only, activating an object wakes its scripts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string ownName = "";

        public virtual string name { get => ownName; set => ownName = value; }

        internal virtual bool IsDestroyed => false;

        // The object goes at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) Host.DestroyLater(obj);
        }

        /// <summary>
        /// Keeps the root of the object's hierarchy, whereas Unity keeps only root objects and
        /// warns when given a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keptOnLoad = true;
        }

        static bool IsNull(Object o) => o is null || o.IsDestroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        internal bool keptOnLoad;
        bool active = true;

        // host-only in this game: the scene set-ups make objects
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        internal override bool IsDestroyed => destroyed;

        public string tag { get; set; } = "Untagged";

        public Transform transform => (Transform)components[0];

        public GameObject gameObject => this;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            if (Host.building) return;
            if (!was && activeInHierarchy) Host.Activated(this);
            else if (was && !activeInHierarchy) Host.Deactivated(this);
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.owner = this;
            components.Add(component);
            if (component is MonoBehaviour script)
            {
                Serialized(script);
                if (!Host.building && activeInHierarchy) Host.Wake(script);
            }
            return component;
        }

        // Unity's serializer leaves no public list, array or string of a script null.
        static void Serialized(MonoBehaviour script)
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.GetValue(script) != null || field.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                Type type = field.FieldType;
                if (type == typeof(string)) field.SetValue(script, "");
                else if (type.IsArray) field.SetValue(script, Array.CreateInstance(type.GetElementType(), 0));
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) field.SetValue(script, Activator.CreateInstance(type));
            }
        }

        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

        // Active objects only; "a/b/c" is a path from a root object.
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            if (path.Length == 1) return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
            Transform found = Host.objects.FirstOrDefault(o => o.transform.parent is null && o.name == path[0] && o.activeInHierarchy)?.transform;
            for (int i = 1; i < path.Length && found != null; i++)
                found = found.children.FirstOrDefault(c => c.name == path[i] && c.gameObject.activeInHierarchy);
            return found?.gameObject;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool destroyed;

        internal override bool IsDestroyed => destroyed || owner is null || owner.destroyed;

        public override string name { get => owner.name; set => owner.name = value; }

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }

        public Component GetComponent(Type type) => owner.GetComponent(type);
        public Component GetComponent(string type) => owner.GetComponent(type);
        public T GetComponent<T>() where T : Component => owner.GetComponent<T>();

        public Renderer renderer => owner.renderer;
        public Rigidbody rigidbody => owner.rigidbody;
        public Collider collider => owner.collider;
        public GUITexture guiTexture => owner.guiTexture;
        public ParticleEmitter particleEmitter => owner.particleEmitter;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag here: changing it calls no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    public sealed class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            // The local position and rotation are kept, so the world pose changes, whereas Unity's
            // parent setter keeps the world position and rotation.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform root => parentTransform is null ? this : parentTransform.root;

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;

        // Turns the object about its own axes.
        public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);

        /// <summary>
        /// No scale exists here, so only rotation and position apply; Unity's TransformPoint also
        /// scales the point.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point) => rotation * point + position;

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int resumeFrame;
    }
}
