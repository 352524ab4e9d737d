// Stand-in of Unity's player loop, behaviours and coroutines. Engine.Step is the host's frame;
// messages (Awake, Start, Update, OnTrigger...) are found by name, as Unity does.
// No physics but velocity: no collision detection, no gravity; the host sends the triggers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class MonoBehaviour : Component {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName) {
            return StartCoroutine((IEnumerator)Call(methodName));
        }

        public void StopCoroutine(Coroutine routine) {
            Engine.coroutines.Remove(routine);
        }

        public void Invoke(string methodName, float time) {
            StartCoroutine(InvokeLater(methodName, time));
        }

        IEnumerator InvokeLater(string methodName, float time) {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }

        internal object Call(string methodName, object value = null) {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Coroutine {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeAt;
        internal int frame;

        internal void Resume() {
            frame = Engine.frame;
            if (!routine.MoveNext()) {
                Engine.coroutines.Remove(this);
                return;
            }
            wakeAt = Engine.clock + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public class WaitForSeconds {
        internal float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public class SerializeField : Attribute {
    }

    public static class Engine {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();
        internal static double clock;
        internal static int frame;

        public static void Step(float deltaTime) {
            Time.deltaTime = deltaTime;
            clock += deltaTime;
            frame++;
            foreach (var behaviour in Live<MonoBehaviour>()) {
                if (!behaviour.started && behaviour.gameObject.live) {
                    behaviour.started = true;
                    if (behaviour.Call("Start") is IEnumerator routine) {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }
            foreach (var behaviour in Live<MonoBehaviour>()) {
                if (behaviour.started && behaviour.gameObject.live) {
                    behaviour.Call("Update");
                }
            }
            foreach (var coroutine in coroutines.ToList()) {
                // A coroutine whose object is inactive is only skipped here and goes on once the
                // object is active again, while Unity stops it on deactivation.
                if (coroutines.Contains(coroutine) && coroutine.owner.gameObject.live && coroutine.frame < frame && coroutine.wakeAt <= clock) {
                    coroutine.Resume();
                }
            }
            // Bodies move after Update and coroutines in the same step, whereas Unity moves them
            // before Update.
            foreach (var body in Live<Rigidbody2D>()) {
                body.transform.position += body.velocity * deltaTime;
            }
            foreach (var due in destroys.FindAll(d => d.at <= clock)) {
                destroys.Remove(due);
                Remove(due.obj);
            }
        }

        static List<T> Live<T>() {
            return objects.Where(o => o.live).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        internal static void Remove(GameObject obj) {
            obj.removed = true;
            objects.Remove(obj);
            coroutines.RemoveAll(c => c.owner.gameObject == obj);
            obj.transform.parent?.children.Remove(obj.transform);
            foreach (var child in obj.transform.children.ToList()) {
                Remove(child.gameObject);
            }
        }

        internal static void Clear() {
            foreach (var obj in objects.ToList()) {
                Remove(obj);
            }
            destroys.Clear();
        }
    }
}
