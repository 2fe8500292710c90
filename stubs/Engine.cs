// A plain stand-in for the Unity engine, not Unity: it renders nothing and has no real physics.
// Engine is the host's side of it: it builds scenes, keeps prefabs out of them and runs frames
// as Unity's player loop does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        internal static int activeScene, pendingScene = -1;
        static Action[] scenes;
        static List<(MonoBehaviour owner, IEnumerator routine, double wake)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>Starts afresh with these scene builders, by build index, and loads scene 0.</summary>
        public static void Load(params Action[] builders)
        {
            foreach (GameObject o in objects.ToList()) o.kept = false;
            routines.Clear();
            touching.Clear();
            Time.now = 0;
            Input.Next(null);
            scenes = builders;
            Build(0);
        }

        /// <summary>Takes a built object and its children out of the scene, to be instantiated.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            objects.Remove(go);
            return go;
        }

        /// <summary>One frame of dt seconds; pointer is where mouse button 0 is held, null when up.</summary>
        public static void Frame(float dt, Vector3? pointer = null)
        {
            Input.Next(pointer);
            Time.deltaTime = dt;
            Time.now += dt;
            List<MonoBehaviour> live = Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started && b.Runs).ToList())
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (MonoBehaviour b in live.Where(b => b.started && b.Runs)) b.Send("Update");
            foreach (var r in routines.Where(r => r.wake <= Time.now).ToList())
            {
                routines.Remove(r);
                Step(r.owner, r.routine);
            }
            Contacts();
            foreach (GameObject o in objects.Where(o => o.destroyAt <= Time.now).ToList()) Remove(o);
            if (pendingScene >= 0) Build(pendingScene);
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.activeInHierarchy).ToList();

        static void Build(int index)
        {
            foreach (GameObject o in objects.Where(o => !o.kept && o.transform.parent == null).ToList()) Remove(o);
            activeScene = index;
            pendingScene = -1;
            building = true;
            scenes[index]();
            building = false;
            Wake();
        }

        /// <summary>Awake, once, for every behaviour of an active object in the scene.</summary>
        internal static void Wake()
        {
            if (building) return;
            foreach (MonoBehaviour b in Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                if (!b.awoken)
                {
                    b.awoken = true;
                    b.Send("Awake");
                }
        }

        internal static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>Runs a coroutine to its next yield; WaitForSeconds counts game time.</summary>
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner == null) return;
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return;
            }
            routines.Add((owner, routine, Time.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            copy.transform.localPosition = original.transform.position;
            copy.transform.localRotation = original.transform.rotation;
            copy.transform.parent = parent;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var field in t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out Object mine) ? mine : value);
                    }
            Wake();
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Skip(1))
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (Transform child in original.transform.children)
            {
                Transform t = Copy(child.gameObject, map).transform;
                t.Link(copy.transform);
                t.localPosition = child.localPosition;
                t.localRotation = child.localRotation;
            }
            return copy;
        }

        /// <summary>
        /// Boxes of enabled colliders on active objects, without rotation. A pair counts where a side
        /// has a Rigidbody and no side's Rigidbody has detectCollisions off.
        /// </summary>
        static void Contacts()
        {
            List<BoxCollider> boxes = Live().SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (Meet(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Tell(a, "OnTriggerEnter", b);
                    Tell(b, "OnTriggerEnter", a);
                }
                else
                {
                    Tell(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    Tell(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            }
            foreach (var (a, b) in touching.Except(now).Where(p => !p.Item1.isTrigger && !p.Item2.isTrigger).ToList())
            {
                Tell(a, "OnCollisionExit", new Collision { gameObject = b.gameObject });
                Tell(b, "OnCollisionExit", new Collision { gameObject = a.gameObject });
            }
            touching = now;
        }

        static bool Meet(BoxCollider a, BoxCollider b)
        {
            Rigidbody ra = a.GetComponent<Rigidbody>(), rb = b.GetComponent<Rigidbody>();
            if (ra == null && rb == null || ra != null && !ra.detectCollisions || rb != null && !rb.detectCollisions) return false;
            Vector3 d = a.transform.position + a.center - b.transform.position - b.center, s = (a.size + b.size) * .5f;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }

        static void Tell(Component to, string message, object arg)
        {
            if (to.gameObject == null) return;
            foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToList()) b.Send(message, arg);
        }
    }
}
