/*
 * Stand-in for the Unity engine (a host that is not rebuilt): the player loop and the engine's
 * statics. Player runs frames of 1/60 s: Start before a component's first Update, Update on active
 * components, then each coroutine one step (nested IEnumerators, WaitForSeconds against Time.time,
 * WaitForEndOfFrame, a web request). An exception is logged and ends only that coroutine. Print
 * writes the hierarchy: each object's local position when not zero, its components, each Text's
 * text and each RawImage's texture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SimpleJSON;

namespace UnityEngine
{
    public static class Player
    {
        internal static List<Transform> mRoots = new List<Transform>();
        private static List<Coroutine> mRoutines = new List<Coroutine>();

        /// <summary>
        /// Empties the scene, as loading a new one would.
        /// </summary>
        public static void Reset()
        {
            mRoots.Clear();
            mRoutines.Clear();
        }

        public static void Run(float pSeconds)
        {
            for (int i = 0; i < Math.Round(pSeconds * 60f); i++)
            {
                Time.time += 1f / 60f;
                List<MonoBehaviour> lBehaviours = new List<MonoBehaviour>();
                mRoots.ToList().ForEach(l => Collect(l, lBehaviours));
                foreach (MonoBehaviour lBehaviour in lBehaviours.Where(l => !l.mDestroyed && l.gameObject.activeInHierarchy))
                {
                    if (!lBehaviour.mStarted)
                    {
                        lBehaviour.mStarted = true;
                        Call(lBehaviour, "Start");
                    }
                    Call(lBehaviour, "Update");
                }
                mRoutines.ToList().ForEach(l => l.Step());
                mRoutines.RemoveAll(l => l.mDone);
            }
        }

        public static void Print(TextWriter pOut)
        {
            mRoots.ForEach(l => Print(pOut, l, ""));
        }

        private static void Print(TextWriter pOut, Transform pTr, string pIndent)
        {
            GameObject lObject = pTr.gameObject;
            pOut.WriteLine(pIndent + lObject.name + (lObject.activeSelf ? "" : " (inactive)")
                + (pTr.localPosition == Vector3.zero ? "" : " at (" + pTr.localPosition.x + ", " + pTr.localPosition.y + ", " + pTr.localPosition.z + ")") + " [" + string.Join(", ", lObject.mComponents.Select(Describe)) + "]");
            pTr.mChildren.ForEach(l => Print(pOut, l, pIndent + "  "));
        }

        private static string Describe(Component pComp)
        {
            if (pComp is UI.Text lText)
                return "Text \"" + lText.text + "\"";
            if (pComp is UI.RawImage lImage && lImage.texture != null)
                return "RawImage " + lImage.texture.name + " " + lImage.texture.width + "x" + lImage.texture.height;
            return pComp.GetType().Name;
        }

        private static void Collect(Transform pTr, List<MonoBehaviour> pOut)
        {
            pOut.AddRange(pTr.gameObject.mComponents.OfType<MonoBehaviour>());
            pTr.mChildren.ForEach(l => Collect(l, pOut));
        }

        internal static void Awake(Component pComp)
        {
            if (pComp is MonoBehaviour && pComp.gameObject.activeInHierarchy)
                Call(pComp, "Awake");
        }

        private static void Call(Component pComp, string pMethod)
        {
            for (Type lType = pComp.GetType(); lType != null; lType = lType.BaseType)
            {
                MethodInfo lInfo = lType.GetMethod(pMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (lInfo == null)
                    continue;
                try
                {
                    lInfo.Invoke(pComp, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException);
                }
                return;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour pOwner, IEnumerator pRoutine)
        {
            Coroutine lRoutine = new Coroutine { mOwner = pOwner };
            lRoutine.mStack.Push(pRoutine);
            mRoutines.Add(lRoutine);
            lRoutine.Step();
            return lRoutine;
        }

        internal static Type FindType(string pName)
        {
            foreach (Assembly lAssembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type lType = lAssembly.GetType(pName) ?? lAssembly.GetType("UnityEngine." + pName) ?? lAssembly.GetType("UnityEngine.UI." + pName);
                if (lType != null)
                    return lType;
            }
            return null;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour mOwner;
        internal Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal bool mDone;
        private float mResumeTime;

        internal void Step()
        {
            if (mOwner.mDestroyed || !mOwner.gameObject.activeInHierarchy)
            {
                mDone = true;
                return;
            }
            if (Time.time < mResumeTime)
                return;
            try
            {
                while (mStack.Count > 0)
                {
                    IEnumerator lTop = mStack.Peek();
                    if (!lTop.MoveNext())
                    {
                        mStack.Pop();
                        continue;
                    }
                    if (lTop.Current is IEnumerator lInner)
                    {
                        mStack.Push(lInner);
                        continue;
                    }
                    if (lTop.Current is WaitForSeconds lWait)
                        mResumeTime = Time.time + lWait.mSeconds;
                    // Any yielded value other than WaitForSeconds, including WaitForEndOfFrame,
                    // resumes at the next frame's step. In Unity, WaitForEndOfFrame resumes later
                    // in the same frame.
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            mDone = true;
        }
    }

    public class WaitForSeconds
    {
        internal float mSeconds;

        public WaitForSeconds(float pSeconds) { mSeconds = pSeconds; }
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed and settable here, while in Unity the screen size is read-only and
        /// follows the real window.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Application
    {
        /// <summary>
        /// Settable here and placed under the working directory, while in Unity it is read-only and
        /// set by the platform.
        /// </summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
    }

    public static class Debug
    {
        public static void LogError(object pMessage)
        {
            Console.Error.WriteLine(pMessage);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/NAME.json beside the program: {"name", "components": [{"type",
        /// "fields": {field: path from the root}, "onClick": ["Type.Method"]}], "children": [..]}.
        /// </summary>
        public static Object Load(string pName)
        {
            // A missing file throws here, where Unity's Resources.Load returns null.
            string lText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", pName + ".json"));
            return new Prefab { name = pName, mRoot = JSON.Parse(lText) };
        }
    }
}
