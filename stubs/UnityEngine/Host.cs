// A stand-in for the Unity engine's player loop, host-side: it holds the one scene and runs its
// frames. Each frame sets Time.deltaTime and the input, calls Start once on each new enabled
// script, sends the trigger messages, calls Update, then runs the Invoke calls that fell due.
// Start, Update and OnTrigger* are found by name, as the engine does.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static double time;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Begins an empty scene under the given name.
        public static void NewScene(string name)
        {
            objects = new List<GameObject>();
            invokes.Clear();
            touching.Clear();
            time = 0;
            Input.NextFrame(new KeyCode[0], 0f, 0f);
            Input.NextFrame(new KeyCode[0], 0f, 0f);
            PostProcessManager.instance.volumes.Clear();
            SceneManager.LoadScene(name);
        }

        public static void Step(float deltaTime, float mouseX, float mouseY, params KeyCode[] held)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            Input.NextFrame(held, mouseX, mouseY);
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            Triggers();
            foreach (MonoBehaviour script in Scripts())
            {
                Call(script, "Update");
            }
            // A small allowance keeps a delay that is a whole number of frames from slipping a frame.
            var due = invokes.Where(i => i.due <= time + 1e-6).ToList();
            invokes.RemoveAll(due.Contains);
            foreach (var call in due)
            {
                Call(call.script, call.method);
            }
        }

        internal static List<Collider> Colliders()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider>()).ToList();
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
        }

        // A trigger box and another box that overlap, either one with a Rigidbody or a
        // CharacterController, touch; exits are sent before enters and stays. An inactive object
        // touches nothing.
        static void Triggers()
        {
            var colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && (Moves(a) || Moves(b)) && a.gameObject != b.gameObject && a.Overlaps(b, a.transform.position))
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
            {
                Send(pair, "OnTriggerExit");
            }
            foreach (var pair in now)
            {
                Send(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            touching = now;
        }

        static bool Moves(Collider c) => c.GetComponent<Rigidbody>() != null || c.GetComponent<CharacterController>() != null;

        static void Send((Collider a, Collider b) pair, string message)
        {
            Send(pair.a, message, pair.b);
            Send(pair.b, message, pair.a);
        }

        // Sends the message to every script on the collider's object, with the other collider.
        static void Send(Collider to, string message, Collider other)
        {
            foreach (MonoBehaviour script in to.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, message, other);
            }
        }

        static void Call(MonoBehaviour script, string method, params object[] args)
        {
            System.Type[] types = args.Length == 0 ? System.Type.EmptyTypes : new[] { typeof(Collider) };
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
            info?.Invoke(script, args);
        }
    }
}
