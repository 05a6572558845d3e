// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): Unity can't run here. Only the members that src/ calls, written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        internal virtual bool alive => !destroyed;

        public static bool operator ==(Object a, Object b) => a is null || !a.alive ? b is null || !b.alive : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o is not null && o.alive;
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj, float t = 0f) => Host.Destroy(obj, t);

        /// <summary>
        /// Only a GameObject can be cloned here: any other original becomes null and Copy throws.
        /// Unity clones a component's whole object and returns the component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Copy(original as GameObject);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var go = Copy(original as GameObject);
            go.transform.position = position;
            go.transform.rotation = rotation;
            return (T)(Object)go;
        }

        // A deep copy whose fields that point into the copied hierarchy point at the copy's counterparts.
        static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var go = Copy(original, null, map);
            go.name = original.name + "(Clone)";
            foreach (var b in map.Values.OfType<MonoBehaviour>())
                for (var t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(b) is Object o && map.TryGetValue(o, out var n))
                            f.SetValue(b, n);
                        else if (f.GetValue(b) is Object[] a)
                        {
                            var c = (Object[])a.Clone();
                            for (int i = 0; i < c.Length; i++)
                                if (c[i] is not null && map.TryGetValue(c[i], out var m)) c[i] = m;
                            f.SetValue(b, c);
                        }
                    }
            if (go.activeInHierarchy) Host.Wake(go);
            return go;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            var from = original.transform;
            go.transform.parent = parent;
            go.transform.position = from.position;
            go.transform.localEulerAngles = from.localEulerAngles;
            go.transform.localScale = from.localScale;
            map[original] = go;
            map[from] = go.transform;
            foreach (var c in original.comps.Skip(1))
            {
                // MemberwiseClone is shallow, so a field holding a list stays shared with the
                // original's component; Unity gives the clone its own serialized lists.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = go;
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                go.comps.Add(k);
                map[c] = k;
            }
            foreach (var child in from.kids) Copy(child.gameObject, go.transform, map);
            return go;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            comps.Add(new Transform { gameObject = this });
            Host.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => alive && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)comps[0];
        public GameObject gameObject => this;

        public void SetActive(bool value)
        {
            activeSelf = value;
            // Deactivating sends no OnDisable and activating sends no OnEnable, unlike Unity.
            if (value && activeInHierarchy) Host.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake is not called here; it waits for the next scene load, SetActive(true) or
            // Instantiate. Unity calls it at once on an active object.
            var c = new T { gameObject = this };
            comps.Add(c);
            return c;
        }

        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            var c = GetComponent<T>();
            foreach (var child in transform.kids)
                if (c == null) c = child.gameObject.GetComponentInChildren<T>();
            return c;
        }

        public T GetComponentInParent<T>()
        {
            var c = GetComponent<T>();
            return c == null && transform.parent is not null ? transform.parent.gameObject.GetComponentInParent<T>() : c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (var b in comps.OfType<MonoBehaviour>().ToArray())
                    received |= b.Call(methodName, value);
            if (!received) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Matches the whole name only; Unity also accepts a path with '/' separators.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool alive => !destroyed && gameObject.alive;

        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Host.Run(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.Run(this, Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Call(methodName);
                if (repeatRate <= 0f) yield break;
                yield return new WaitForSeconds(repeatRate);
            }
        }

        public static void print(object message) => Debug.Log(message);

        // Calls the script's method of that name, public or not; false when it has none.
        internal bool Call(string methodName, object value = null)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
            return true;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> kids = new List<Transform>();

        /// <summary>
        /// A world position kept apart from the parent's, so moving a parent leaves its children
        /// where they are; in Unity, children move with it.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Quaternion rotation
        {
            get => new Quaternion { eulerAngles = localEulerAngles };
            set => localEulerAngles = value.eulerAngles;
        }

        public Transform parent
        {
            get => _parent;
            set
            {
                _parent?.kids.Remove(this);
                _parent = value;
                _parent?.kids.Add(this);
            }
        }

        public Transform root => _parent is null ? this : _parent.root;

        const float Deg2Rad = MathF.PI / 180f;
        float pitch => localEulerAngles.x * Deg2Rad;
        float yaw => localEulerAngles.y * Deg2Rad;
        public Vector3 forward => new Vector3(MathF.Cos(pitch) * MathF.Sin(yaw), -MathF.Sin(pitch), MathF.Cos(pitch) * MathF.Cos(yaw));
        /// <summary>
        /// Ignores the z angle, which would roll Unity's up vector.
        /// </summary>
        public Vector3 up => new Vector3(MathF.Sin(pitch) * MathF.Sin(yaw), MathF.Cos(pitch), MathF.Sin(pitch) * MathF.Cos(yaw));

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            localEulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) / Deg2Rad, MathF.Atan2(d.x, d.z) / Deg2Rad, 0f);
        }

        public Transform GetChild(int index) => kids[index];

        public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();
    }
}
