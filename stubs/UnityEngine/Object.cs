// Stand-in for the Unity engine (see README.md): objects, the hierarchy, components and the messages
// the engine sends them, written from what the plug-in, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
    public enum FindObjectsSortMode { None, InstanceID }

    public class Object
    {
        /// <summary>Every object not yet destroyed, assets included.</summary>
        internal static readonly List<Object> Live = new List<Object>();
        internal bool destroyed;
        private string objectName = "";

        public Object() { Live.Add(this); }

        public virtual string name { get => objectName; set => objectName = value; }
        public HideFlags hideFlags { get; set; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
        {
            var copy = GameObject.Clone(original);
            copy.transform.AttachTo(parent);
            if (worldPositionStays)
            {
                copy.transform.position = original.transform.position;
                copy.transform.rotation = original.transform.rotation;
            }
            GameObject.WakeIfActive(copy);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = GameObject.Clone(original);
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            GameObject.WakeIfActive(copy);
            return copy;
        }

        // Destruction is immediate in this stand-in.
        public static void Destroy(Object o) => DestroyImmediate(o);

        public static void DestroyImmediate(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go) go.DestroyTree();
            else if (o is Component c) c.gameObject.RemoveComponent(c);
            else o.MarkDestroyed();
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            Live.Remove(this);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.persistent = true;
        }

        public static T[] FindObjectsByType<T>(FindObjectsSortMode sortMode) where T : Object =>
            Live.OfType<T>().Where(t => !(t is Component c) || c.gameObject.activeInHierarchy).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelfField = true;
        internal bool persistent;

        public int layer { get; set; }
        public Transform transform { get; }
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
        }

        private void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            bool before = activeInHierarchy;
            activeSelfField = value;
            Changed(before);
        }

        /// <summary>Sends the messages for a change of activeInHierarchy under this object.</summary>
        internal void Changed(bool before)
        {
            bool after = activeInHierarchy;
            if (!before && after) Activate();
            else if (before && !after) Deactivate();
        }

        private IEnumerable<GameObject> ActiveTree()
        {
            if (!activeSelfField) yield break;
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var go in child.gameObject.ActiveTree()) yield return go;
        }

        private void Activate()
        {
            foreach (var go in ActiveTree().ToArray())
                foreach (var c in go.components.ToArray())
                    if (!c.destroyed) c.Wake();
        }

        private void Deactivate()
        {
            foreach (var go in ActiveTree().ToArray())
                foreach (var b in go.components.OfType<Behaviour>().ToArray())
                    b.Sleep();
        }

        internal static void WakeIfActive(GameObject go)
        {
            if (go.activeInHierarchy) go.Activate();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy) c.Wake();
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b) b.Sleep();
            c.Destroyed();
            components.Remove(c);
        }

        internal void DestroyTree()
        {
            if (activeInHierarchy) Deactivate();
            foreach (var t in transform.GetComponentsInChildren<Transform>(true).Reverse())
            {
                var go = t.gameObject;
                foreach (var c in go.components.ToArray()) c.Destroyed();
                go.MarkDestroyed();
            }
            transform.AttachTo(null);
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);

        /// <summary>
        /// Copies a hierarchy with each component's public fields: references inside the copied
        /// hierarchy point to the copies, [Serializable] plain classes are copied, assets are shared.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = CloneTree(original, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component source && !(source is Transform)) ((Component)pair.Value).CopyFrom(source, v => Map(v, map));
            copy.name = original.name + "(Clone)";
            return copy;
        }

        private static GameObject CloneTree(GameObject original, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { layer = original.layer, activeSelfField = original.activeSelfField };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (var c in original.components)
            {
                if (c is Transform || c.destroyed) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (var child in original.transform.children)
                CloneTree(child.gameObject, map).transform.AttachTo(copy.transform);
            return copy;
        }

        private static object Map(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out var copy) ? copy : o;
            var type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string) return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Map(array.GetValue(i), map), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (System.Collections.IList)Activator.CreateInstance(type);
                foreach (var item in (System.Collections.IList)value) list.Add(Map(item, map));
                return list;
            }
            if (type.Assembly != typeof(object).Assembly && type.IsDefined(typeof(SerializableAttribute), false))
            {
                if (map.TryGetValue(value, out var done)) return done;
                var copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                if (!type.IsValueType) map[value] = copy;
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    field.SetValue(copy, Map(field.GetValue(value), map));
                return copy;
            }
            return value;
        }

        public static GameObject Find(string name) =>
            Live.OfType<GameObject>().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        /// <summary>OnDestroy for a woken component, then it counts as destroyed.</summary>
        internal void Destroyed()
        {
            if (awoken) Messages.Send(this, "OnDestroy");
            MarkDestroyed();
        }

        internal virtual void Wake()
        {
            if (awoken) return;
            awoken = true;
            Messages.Send(this, "Awake");
        }

        /// <summary>Copies the public fields, as the engine copies serialized fields.</summary>
        internal virtual void CopyFrom(Component source, Func<object, object> map)
        {
            for (var type = GetType(); type != null && type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.IsPublic)
                        field.SetValue(this, map(field.GetValue(source)));
        }
    }

    public class Behaviour : Component
    {
        private bool enabledField = true;
        /// <summary>True between OnEnable and OnDisable.</summary>
        internal bool live;

        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (!value) Sleep();
                else if (awoken && gameObject.activeInHierarchy) Enable();
            }
        }

        internal override void Wake()
        {
            base.Wake();
            if (enabledField && !destroyed && gameObject.activeInHierarchy) Enable();
        }

        private void Enable()
        {
            if (live) return;
            live = true;
            Messages.Send(this, "OnEnable");
        }

        internal void Sleep()
        {
            if (!live) return;
            live = false;
            Messages.Send(this, "OnDisable");
        }

        internal override void CopyFrom(Component source, Func<object, object> map)
        {
            base.CopyFrom(source, map);
            enabledField = ((Behaviour)source).enabledField;
        }
    }

    public class MonoBehaviour : Behaviour { }

    /// <summary>Calls the engine messages by name, as the engine does, logging what they throw.</summary>
    internal static class Messages
    {
        private static readonly Dictionary<(Type, string), MethodInfo> Cache = new Dictionary<(Type, string), MethodInfo>();

        internal static void Send(Component c, string message)
        {
            var type = c.GetType();
            if (!Cache.TryGetValue((type, message), out var method))
            {
                for (var t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                Cache[(type, message)] = method;
            }
            if (method == null) return;
            try { method.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }

    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.Live.OfType<T>().ToArray();
    }
}
