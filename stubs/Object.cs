// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// SerializeField, with the members the scripts in src/ call and the few a host needs to drive them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>A destroyed object leaves the scene at once.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject leaves the scene, and it leaves at once. A component passed here
            // stays attached, whereas Unity removes it, and Unity waits until the end of the
            // frame.
            if (obj is GameObject gameObject)
            {
                SceneManager.GetActiveScene().objects.Remove(gameObject);
            }
        }

        /// <summary>Copies the original's object with all its components into the active scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.localScale = source.transform.localScale;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in source.components.Skip(1))
            {
                copy.Attach((Component)component.MemberwiseClone());
            }
            if (original is GameObject)
            {
                return (T)(Object)copy;
            }
            return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public bool activeSelf { get; private set; } = true;

        public Transform transform => (Transform)components[0];

        /// <summary>A new object joins the active scene.</summary>
        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Attach(new Transform());
            SceneManager.GetActiveScene().objects.Add(this);
        }

        public void SetActive(bool value)
        {
            // Only the flag changes; Unity would also send OnEnable or OnDisable to the object's
            // behaviours.
            activeSelf = value;
        }

        /// <summary>String fields Unity serializes (public or [SerializeField]) start empty, not null.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(string) && field.GetValue(component) == null
                    && (field.IsPublic || field.IsDefined(typeof(SerializeField))))
                {
                    field.SetValue(component, "");
                }
            }
            Attach(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the method of that name on each MonoBehaviour, with or without the value.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // The call reaches inactive objects too, and a missing method passes silently; Unity
            // sends nothing to an inactive object and by default logs an error when nothing
            // receives the message.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName, value);
            }
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] arguments = method?.GetParameters().Length == 1 ? new[] { value } : null;
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
