// Stands in for the Unity engine's frame loop and scene loading, which the start drives; Unity itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string Scene { get; private set; }
        internal static readonly List<GameObject> dying = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string loading;
        static int frames;
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        public static void Load(string name)
        {
            if (!Scenes.TryGetValue(name, out Action build))
            {
                Console.Error.WriteLine("Scene '" + name + "' has no builder and cannot be loaded.");
                return;
            }
            Objects.ForEach(o => o.gone = true);
            Objects.Clear();
            coroutines.Clear();
            touching.Clear();
            Scene = name;
            build();
        }

        public static void Frame(Action events = null)
        {
            Time.time = ++frames * Time.deltaTime;
            List<GameObject> live = Objects.ToList();
            foreach (GameObject o in live.Where(o => !o.started))
            {
                o.started = true;
                Send(o, "Start");
            }
            events?.Invoke();
            Collide(live);
            live.ForEach(o => Send(o, "Update"));
            foreach (Coroutine coroutine in coroutines.Where(c => c.wake <= Time.time + 1e-4f).ToList())
            {
                Resume(coroutine);
            }
            foreach (GameObject o in Objects)
            {
                o.gone |= dying.Contains(o) || o.transform.parent?.gameObject.gone == true;
            }
            dying.Clear();
            Objects.RemoveAll(o => o.gone);
            coroutines.RemoveAll(c => c.owner.Gone);
            if (loading != null)
            {
                Load(loading);
                loading = null;
            }
        }

        internal static void Resume(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
            {
                coroutine.wake = Time.time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
            }
            else
            {
                coroutines.Remove(coroutine);
            }
        }

        /// <summary>
        /// Only OnCollisionEnter2D is sent, once when a pair begins to overlap, with just the other
        /// object filled in. Unity also sends stay and exit messages, supplies contact points and
        /// pushes the bodies apart.
        /// </summary>
        static void Collide(List<GameObject> live)
        {
            var now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    GameObject a = live[i], b = live[j];
                    Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
                    if (ca && cb && (a.GetComponent<Rigidbody2D>() || b.GetComponent<Rigidbody2D>()) && ca.Overlaps(cb))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
                            Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a });
                        }
                    }
                }
            }
            touching = now;
        }

        /// <summary>
        /// There is no enabled flag, so every script gets Start and Update. Exceptions go to
        /// standard error rather than to Unity's log.
        /// </summary>
        static void Send(GameObject o, string message, params object[] args)
        {
            foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                try
                {
                    method?.Invoke(script, args);
                }
                catch (TargetInvocationException e)
                {
                    Console.Error.WriteLine(e.InnerException);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.loading = sceneName;
        }
    }
}
