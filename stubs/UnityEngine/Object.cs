// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): a plain version of what the scripts in src/ call. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Gives the bare name, whereas Unity's ToString adds the type in brackets after the name.
        /// </summary>
        public override string ToString() { return name; }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        /// <summary>Takes effect at the end of the frame; null is accepted.</summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Copy(original, null, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Copy(original, position, rotation, null); }

        /// <summary>The components of type T on the active objects.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        internal bool keptOnLoad;
        /// <summary>A prefab: an inactive template that outlives scene loads; its copies are active.</summary>
        internal bool asset;
        public string tag = "Untagged";
        public int layer;
        public bool isStatic;

        /// <summary>Passing typeof(RectTransform) gives the object a RectTransform, as a UI object has.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Engine.objects.Add(this);
            bool rect = types.Contains(typeof(RectTransform));
            components.Add(rect ? new RectTransform() : new Transform());
            components[0].gameObject = this;
            foreach (Type t in types) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelf_; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && !asset && activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf_) return;
            bool was = activeInHierarchy;
            activeSelf_ = value;
            Engine.ActiveChanged(this, was);
        }

        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        /// <summary>The first one on this object or an active child below it.</summary>
        public T GetComponentInChildren<T>()
        {
            return transform.SelfAndDescendants().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).FirstOrDefault();
        }

        /// <summary>Finds an active object by name, in creation order.</summary>
        public static GameObject Find(string name)
        {
            // A name holding '/' is matched whole here, while Unity reads it as a path through the
            // hierarchy.
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public bool CompareTag(string t) { return owner.tag == t; }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                Engine.EnabledChanged(this);
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnableCalled;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        /// <summary>Calls the named method by reflection after time seconds, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public enum RuntimeInitializeLoadType { AfterSceneLoad }

    /// <summary>The method runs once, after the first scene has loaded.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethod : Attribute
    {
        public RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType loadType) { }
    }
}
