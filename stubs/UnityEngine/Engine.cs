// Stand-in for the Unity engine: the player loop. Host side: Frame runs one frame, Objects lists
// the scene, Prefab keeps an object out of it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();

        public static GameObject Prefab(GameObject gameObject)
        {
            roots.Remove(gameObject);
            return gameObject;
        }

        // The objects active in the hierarchy, parents before their children.
        public static List<GameObject> Objects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
            {
                Walk(root.transform, list);
            }
            return list;
        }

        static void Walk(Transform transform, List<GameObject> list)
        {
            if (transform.gameObject.activeSelf)
            {
                list.Add(transform.gameObject);
                foreach (Transform child in transform.children.ToArray())
                {
                    Walk(child, list);
                }
            }
        }

        // Start, trigger messages, Update, then destroys and a scene load at the end of the frame.
        public static void Frame()
        {
            SceneManager.Swap();
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject gameObject in Objects())
            {
                scripts.AddRange(gameObject.components.OfType<MonoBehaviour>());
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && Runs(script))
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
            // Unity sends trigger messages only when one collider is a trigger and a Rigidbody is
            // involved. This stub pairs any two enabled, overlapping colliders on different
            // objects.
            Triggers();
            foreach (MonoBehaviour script in scripts)
            {
                if (script.started && Runs(script))
                {
                    Send(script, "Update");
                }
            }
            foreach (Object obj in destroyQueue.ToArray())
            {
                Remove(obj);
            }
            destroyQueue.Clear();
            Input.EndFrame();
            // Time.time grows by exactly Time.deltaTime each frame, not by elapsed real time as in
            // Unity.
            Time.time += Time.deltaTime;
            SceneManager.Swap();
        }

        static bool Runs(MonoBehaviour script) => script.enabled && script.alive && script.gameObject.activeInHierarchy;

        static void Triggers()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject gameObject in Objects())
            {
                colliders.AddRange(gameObject.components.OfType<Collider>().Where(collider => collider.enabled));
            }
            List<(Collider, Collider)> now = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].gameObject != colliders[j].gameObject && Overlap(colliders[i], colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider, Collider) pair in now)
            {
                Message(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            // A collider that is gone, disabled or inactive drops out without OnTriggerExit.
            foreach ((Collider, Collider) pair in touching)
            {
                if (!now.Contains(pair) && colliders.Contains(pair.Item1) && colliders.Contains(pair.Item2))
                {
                    Message(pair, "OnTriggerExit");
                }
            }
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 distance = a.transform.position + a.center - b.transform.position - b.center;
            Vector3 reach = (a.size + b.size) * 0.5f;
            // The boxes are compared along the world axes, ignoring rotation and scale, which
            // Unity takes into account. Boxes that only touch faces do not overlap, since the test
            // uses strict less-than.
            return Math.Abs(distance.x) < reach.x && Math.Abs(distance.y) < reach.y && Math.Abs(distance.z) < reach.z;
        }

        static void Message((Collider, Collider) pair, string message)
        {
            foreach (Component component in pair.Item1.gameObject.components.ToArray())
            {
                Send(component as MonoBehaviour, message, pair.Item2);
            }
            foreach (Component component in pair.Item2.gameObject.components.ToArray())
            {
                Send(component as MonoBehaviour, message, pair.Item1);
            }
        }

        // An exception in a script is printed as one line and the frame goes on.
        static void Send(MonoBehaviour script, string message, params object[] arguments)
        {
            MethodInfo method = script?.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(script, arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + script.GetType().Name + "." + message + ")");
            }
        }

        static void Remove(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform.Detach();
                Kill(gameObject);
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        static void Kill(GameObject gameObject)
        {
            gameObject.destroyed = true;
            foreach (Transform child in gameObject.transform.children)
            {
                Kill(child.gameObject);
            }
        }

        internal static void Clear()
        {
            foreach (GameObject root in roots)
            {
                Kill(root);
            }
            roots.Clear();
            destroyQueue.Clear();
            touching.Clear();
        }
    }
}
