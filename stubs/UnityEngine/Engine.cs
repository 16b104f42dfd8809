// Stand-in for the part of the Unity engine that runs a scene, not the engine itself: the objects
// in the scene, the clock, and the frame that calls Update, resumes the coroutines that are due and
// calls OnGUI. The example and the tests drive it where the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public int frame;
            public float dueTime;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static float time;
        internal static int frameCount;

        /// <summary>
        /// Runs one frame of the given length: Update on each enabled script of the active objects,
        /// then the coroutines that are due (after `yield return null` the next frame, after
        /// WaitForSeconds once the clock has moved on that far), then OnGUI.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            frameCount++;
            time += seconds;
            SendToScripts("Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.owner)
                    coroutines.Remove(coroutine);
                else if (coroutine.frame < frameCount && coroutine.dueTime <= time)
                    Resume(coroutine);
            }
            SendToScripts("OnGUI");
        }

        /// <summary>Empties the scene, as loading an empty scene does: every object is destroyed.</summary>
        public static void ClearScene()
        {
            foreach (GameObject obj in objects.ToArray())
                Object.Destroy(obj);
            coroutines.Clear();
            EventSystems.EventSystem.current = null;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
        }

        static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.frame = frameCount;
            coroutine.dueTime = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        static void SendToScripts(string message)
        {
            foreach (GameObject obj in objects.ToArray())
                if (obj.activeSelf)
                    foreach (Component component in obj.components.ToArray())
                        if (component is MonoBehaviour script && script.enabled && script)
                            Send(script, message);
        }

        /// <summary>Calls the component's own method of that name, private or not, if it has one.</summary>
        internal static void Send(Component component, string message)
        {
            MethodInfo method = component.GetType().GetMethod(message,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
