// The host part of the Unity stand-in, not Unity's API: the player's frame loop, scenes, clicks, keys, the log and what was drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<string> Log = new List<string>();
        public static readonly List<string> Drawn = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        internal static double time;
        internal static KeyCode keyUp;
        internal static Vector3? click;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void Click(float x, float y) => click = new Vector3(x, y, 0);
        public static void ReleaseKey(KeyCode key) => keyUp = key;
        public static void RunSeconds(float seconds) => RunFrames((int)Math.Round(seconds / Time.deltaTime));

        // A prefab: an object that is copied by Instantiate but is not itself in the scene.
        public static void KeepOutOfScene(GameObject prefab) => objects.RemoveAll(g => prefab.Tree().Contains(g));

        public static void LoadScene(string name)
        {
            foreach (var gameObject in objects.Where(g => !g.transform.root.gameObject.kept).ToList())
            {
                Remove(gameObject);
            }
            scenes[name]();
        }

        public static void Reset()
        {
            objects.ToList().ForEach(Remove);
            PlayerPrefs.values.Clear();
            Log.Clear();
            Drawn.Clear();
            destroys.Clear();
            loads.Clear();
            scenes.Clear();
            touching.Clear();
            time = 0;
            keyUp = KeyCode.None;
            click = null;
            Random.generator = new System.Random(1);
        }

        public static void RunFrames(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                time += Time.deltaTime;
                foreach (var behaviour in Running().Where(b => !b.started))
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                // Each frame runs FixedUpdate exactly once, on a fixed 0.02 s step, whereas Unity
                // runs it zero or more times per frame.
                Each("FixedUpdate");
                Physics();
                Each("Update");
                foreach (var agent in Active().SelectMany(g => g.components.OfType<AI.NavMeshAgent>()).Where(a => a.enabled))
                {
                    agent.Move();
                }
                foreach (var coroutine in coroutines.ToList().Where(c => coroutines.Contains(c) && c.Ready))
                {
                    coroutine.Step();
                }
                foreach (var invoke in invokes.Where(v => v.due <= time + 1e-6).ToList().Where(invokes.Remove))
                {
                    invoke.owner.Call(invoke.method);
                }
                // Unity calls OnGUI once for every GUI event, layout and repaint among them; here
                // a click adds one extra pass ahead of the single repaint pass.
                if (click != null)
                {
                    Each("OnGUI");
                }
                Drawn.Clear();
                GUI.repaint = true;
                Each("OnGUI");
                GUI.repaint = false;
                foreach (var destroy in destroys.Where(d => d.due <= time + 1e-6).ToList().Where(destroys.Remove))
                {
                    Remove(destroy.target);
                }
                // Progress here climbs a fixed 0.3 per frame up to 0.9 and the scene swaps on the
                // following frame, unlike Unity, where it follows real loading work.
                foreach (var load in loads.ToList())
                {
                    if (load.progress < 0.9f)
                    {
                        load.progress = Math.Min(0.9f, load.progress + 0.3f);
                        continue;
                    }
                    loads.Remove(load);
                    LoadScene(load.scene);
                    load.progress = 1f;
                    load.isDone = true;
                }
                keyUp = KeyCode.None;
                click = null;
            }
        }

        internal static List<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

        static IEnumerable<MonoBehaviour> Running() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList().Where(b => !b.destroyed && b.isActiveAndEnabled);

        static void Each(string method)
        {
            foreach (var behaviour in Running().Where(b => b.started))
            {
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
                behaviour.Call(method);
            }
        }

        /// <summary>
        /// Only overlaps are tested and OnCollisionEnter is sent on first contact; no body is moved
        /// by its velocity and no stay or exit message follows, unlike Unity's physics step.
        /// </summary>
        static void Physics()
        {
            var boxes = Active().SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (boxes[i].gameObject != boxes[j].gameObject && (boxes[i].GetComponent<Rigidbody>() != null || boxes[j].GetComponent<Rigidbody>() != null) && boxes[i].Overlaps(boxes[j]))
                    {
                        now.Add((boxes[i], boxes[j]));
                    }
                }
            }
            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)))
            {
                Collide(a.gameObject, b.gameObject);
                Collide(b.gameObject, a.gameObject);
            }
            touching = now;
        }

        static void Collide(GameObject self, GameObject other)
        {
            foreach (var behaviour in self.components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call("OnCollisionEnter", new Collision { gameObject = other });
            }
        }

        internal static AsyncOperation Load(string name)
        {
            var operation = new AsyncOperation { scene = name };
            loads.Add(operation);
            return operation;
        }

        internal static void Destroy(Object target, float t) => destroys.Add((target, time + t));

        static void Remove(Object target)
        {
            if (target == null)
            {
                return;
            }
            if (target is GameObject gameObject)
            {
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                foreach (var member in gameObject.Tree().ToList())
                {
                    objects.Remove(member);
                    member.destroyed = true;
                    member.components.ForEach(c => c.destroyed = true);
                }
            }
            else
            {
                ((Component)target).gameObject.components.Remove((Component)target);
            }
            target.destroyed = true;
            invokes.RemoveAll(i => i.owner == null);
            Prune();
        }

        // Coroutines end with their object, when it is destroyed or deactivated.
        internal static void Prune() => coroutines.RemoveAll(c => c.owner == null || !c.owner.gameObject.activeInHierarchy);

        // Copies an object with its children and components, inactive until the caller wakes it.
        internal static GameObject Copy(GameObject original)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = false };
            copy.components.Clear();
            original.components.ForEach(c => copy.Attach(c.Clone()));
            copy.transform = (Transform)copy.components[0];
            foreach (var child in original.transform.children)
            {
                copy.transform.Adopt(Copy(child.gameObject).transform);
            }
            copy.activeSelf = original.activeSelf;
            return copy;
        }
    }
}
