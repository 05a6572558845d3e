// Stand-in for the Unity player: the scene list, the frame loop, coroutines, destroys, contacts and
// keys. Unity can't run here; the example and the tests drive this in the host's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double until)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
        static readonly List<Action> exits = new List<Action>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static int pending = -1;
        internal static int level;
        internal static bool quit;

        public static string Scene => scenes[level].name;
        public static bool Quit => quit;
        public static IEnumerable<GameObject> Roots => objects.Where(g => g.transform.parent is null);
        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.values;

        // A new run: the scenes in build order, with nothing loaded, no prefs and time at zero.
        public static void Boot(params (string name, Action build)[] buildOrder)
        {
            Clear();
            scenes.Clear();
            scenes.AddRange(buildOrder);
            PlayerPrefs.values.Clear();
            Time.now = 0;
            Time.timeScale = 1f;
            Random.generator = new System.Random(1);
            quit = false;
        }

        public static void Load(string name)
        {
            Request(IndexOf(name), name);
            EndOfFrame();
        }

        public static void Hold(KeyCode key) => held.Add(key);

        // One frame of FrameTime real seconds; input is what the user does in it (a click, a contact).
        public static void Frame(Action input = null)
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.now += Time.deltaTime;
            foreach (var b in Scripts().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            var e = exits.ToArray();
            exits.Clear();
            foreach (var exit in e) exit();
            input?.Invoke();
            foreach (var b in Scripts().Where(b => b.started)) b.Call("Update");
            foreach (var r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (Due(r.until))
                {
                    routines.Remove(r);
                    Run(r.owner, r.routine);
                }
            }
            held.Clear();
            EndOfFrame();
        }

        // A contact: the Enter messages to both objects now, the Exit messages a frame later.
        public static void Hit(GameObject a, GameObject b) => Frame(() =>
        {
            Touch(a, b, "Enter");
            Touch(b, a, "Enter");
            exits.Add(() => { Touch(a, b, "Exit"); Touch(b, a, "Exit"); });
        });

        static void Touch(GameObject self, GameObject other, string phase)
        {
            if (!self.activeInHierarchy || !other.activeInHierarchy) return;
            var collider = other.GetComponent<Collider>();
            foreach (var b in self.comps.OfType<MonoBehaviour>().ToArray())
            {
                // Each contact sends the collision messages and, when other has a Collider, the
                // trigger messages as well, with no Rigidbody needed. Unity sends only one kind,
                // chosen by whether a collider is a trigger.
                b.Call("OnCollision" + phase, new Collision { gameObject = other });
                if (collider) b.Call("OnTrigger" + phase, collider);
            }
        }

        static IEnumerable<MonoBehaviour> Scripts() => objects.ToArray()
            .SelectMany(g => g.comps.OfType<MonoBehaviour>().ToArray()).Where(b => b.enabled && b && b.gameObject.activeInHierarchy);

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                // Only a WaitForSeconds delays. Any other yielded value, a nested IEnumerator
                // included, resumes next frame, whereas Unity runs a yielded IEnumerator to its
                // end first.
                if (routine.MoveNext())
                    routines.Add((owner, routine, Time.now + (routine.Current is WaitForSeconds w ? w.seconds : 0f)));
            }
            catch (Exception e) { Console.Error.WriteLine(e); }
        }

        internal static void Wake(GameObject go, bool children = true)
        {
            foreach (var b in go.comps.OfType<MonoBehaviour>().ToArray())
                if (!b.awoken && go.activeInHierarchy)
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
            if (children)
                foreach (var child in go.transform.kids.ToArray())
                    if (child.gameObject.activeInHierarchy) Wake(child.gameObject);
        }

        // Frame times add up in floats, so a wait of whole frames is due on its last frame.
        static bool Due(double at) => Time.now + 1e-5 >= at;

        internal static void Destroy(Object target, float t) => doomed.Add((target, Time.now + t));

        static void Kill(Object target)
        {
            // No OnDestroy or OnDisable message is sent, unlike Unity.
            target.destroyed = true;
            if (target is Component c) c.gameObject.comps.Remove(c);
            if (target is GameObject go)
            {
                go.transform.parent = null;
                foreach (var child in go.transform.kids.ToArray()) Kill(child.gameObject);
                objects.Remove(go);
            }
        }

        internal static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);

        internal static void Request(int index, string name)
        {
            if (index < 0 || index >= scenes.Count)
                Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            else pending = index;
        }

        static void EndOfFrame()
        {
            foreach (var d in doomed.Where(d => Due(d.at)).ToArray())
            {
                doomed.Remove(d);
                Kill(d.target);
            }
            if (pending < 0) return;
            level = pending;
            Clear();
            Console.WriteLine("Scene: " + Scene);
            scenes[level].build();
            // The new scene gets Awake only, with no OnEnable, unlike Unity.
            foreach (var go in objects.ToArray())
                if (go.activeInHierarchy) Wake(go, false);
        }

        static void Clear()
        {
            // Every object goes, as nothing here survives a load the way DontDestroyOnLoad objects
            // do in Unity.
            foreach (var go in objects) go.destroyed = true;
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            exits.Clear();
            held.Clear();
            pending = -1;
        }
    }
}
