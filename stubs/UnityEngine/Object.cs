// Stand-in for the Unity engine (UnityEngine), which can't be had here: the object model of a
// scene (objects, components, transforms). Only the members the game's scripts call, written from
// how they use them, plus what the player loop and the start need to build a scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Clones a prefab into the loaded scene: the object, its children and its components with
        // their field values. The clone is awake at once, as in Unity.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = ((GameObject)original).Clone(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            PlayerLoop.Awake(copy);
            return copy;
        }

        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        // Unity 4's shortcuts to a component of the same object.
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
        public AudioSource audio => gameObject.GetComponent<AudioSource>();
        public Light light => gameObject.GetComponent<Light>();

        public override string ToString() => gameObject.name;

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class GameObject : Object
    {
        public string tag;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;

        // A new object goes into the loaded scene, as in Unity.
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            PlayerLoop.scene.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // The active object of that name in the loaded scene, children included.
        public static GameObject Find(string name) => PlayerLoop.scene.Find(o => o.name == name && o.activeInHierarchy);

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            // A null public GUIStyle field gets a new GUIStyle, as Unity's serializer would.
            foreach (FieldInfo field in typeof(T).GetFields())
                if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
                    field.SetValue(component, new GUIStyle());
            components.Add(component);
            return component;
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.components.AddRange(components.Select(c => c.CopyTo(copy)));
            foreach (Transform child in transform.children)
                child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Transform : Component
    {
        internal Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        // Setting the parent keeps the world position and rotation, as in Unity.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 up => rotation * Vector3.up;

        // Turns in local space by these Euler angles.
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        // Points forward at the target, with the world's up kept up.
        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.magnitude > 0)
                rotation = Quaternion.Euler(-MathF.Asin(direction.y / direction.magnitude) * Mathf.Rad2Deg,
                    Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg, 0);
        }
    }
}
