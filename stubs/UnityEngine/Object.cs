/*
 * Stand-in for the Unity engine (a host that is not rebuilt): the scene objects, with only the
 * members that the app calls. Every GameObject carries a RectTransform. A destroyed object leaves
 * the hierarchy and compares equal to null, as in Unity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SimpleJSON;

namespace UnityEngine
{
    /// <summary>
    /// Destroy, Instantiate, SetActive and SetParent behave differently from Unity here.
    /// </summary>
    public class Object
    {
        internal bool mDestroyed;

        public virtual string name { get; set; }

        public static bool operator ==(Object pA, Object pB)
        {
            bool lNullA = pA is null || pA.mDestroyed;
            bool lNullB = pB is null || pB.mDestroyed;
            return lNullA || lNullB ? lNullA == lNullB : ReferenceEquals(pA, pB);
        }

        public static bool operator !=(Object pA, Object pB)
        {
            return !(pA == pB);
        }

        /// <summary>
        /// Unity delays destruction to the end of the frame and accepts any object. This stub
        /// detaches and marks the object at once, and it casts to GameObject, so passing a
        /// component throws.
        /// </summary>
        public static void Destroy(Object pObject)
        {
            GameObject lObject = (GameObject)pObject;
            Transform lTr = lObject.transform;
            (lTr.mParent == null ? Player.mRoots : lTr.mParent.mChildren).Remove(lTr);
            lObject.MarkDestroyed();
        }

        public static T FindObjectOfType<T>()
        {
            return Player.mRoots.Select(l => l.gameObject.InChildren<T>()).FirstOrDefault(l => l != null);
        }

        /// <summary>
        /// Builds a fresh copy of a prefab from Resources: its objects and components, then the
        /// field references (paths from the prefab root) and the Button listeners that it names,
        /// then Awake on each component.
        /// </summary>
        public static Object Instantiate(Object pOriginal, Transform pParent)
        {
            // Unity's Instantiate copies any object. Here only a Prefab from Resources.Load can be
            // given, and the cast throws for anything else.
            GameObject lRoot = null;
            List<Action> lLinks = new List<Action>();
            List<Component> lAdded = new List<Component>();

            GameObject Build(JSONNode pDesc, Transform pTo)
            {
                GameObject lObject = new GameObject(pDesc["name"]);
                lObject.transform.SetParent(pTo);
                for (int i = 0; i < pDesc["components"].Count; i++)
                {
                    JSONNode lDesc = pDesc["components"][i];
                    Component lComp = lObject.Add(Player.FindType(lDesc["type"]), false);
                    lAdded.Add(lComp);
                    foreach (string lField in lDesc["fields"].Keys)
                    {
                        string lPath = lDesc["fields"][lField];
                        lLinks.Add(() =>
                        {
                            FieldInfo lInfo = lComp.GetType().GetField(lField);
                            GameObject lTarget = lRoot.transform.Find(lPath).gameObject;
                            lInfo.SetValue(lComp, lInfo.FieldType == typeof(GameObject) ? lTarget : lTarget.GetComponent(lInfo.FieldType));
                        });
                    }
                    for (int j = 0; j < lDesc["onClick"].Count; j++)
                    {
                        string[] lCall = lDesc["onClick"][j].Value.Split('.');
                        lLinks.Add(() =>
                        {
                            Component lTarget = lObject.GetComponent(Player.FindType(lCall[0]));
                            MethodInfo lMethod = lTarget.GetType().GetMethod(lCall[1]);
                            ((UI.Button)lComp).onClick.AddListener(() => lMethod.Invoke(lTarget, null));
                        });
                    }
                }
                for (int i = 0; i < pDesc["children"].Count; i++)
                {
                    Build(pDesc["children"][i], lObject.transform);
                }
                return lObject;
            }

            lRoot = Build(((Prefab)pOriginal).mRoot, pParent);
            lRoot.name += "(Clone)";
            lLinks.ForEach(l => l());
            lAdded.ForEach(l => Player.Awake(l));
            return lRoot;
        }
    }

    internal class Prefab : Object
    {
        internal JSONNode mRoot;
    }

    public class GameObject : Object
    {
        internal List<Component> mComponents = new List<Component>();
        private bool mActive = true;

        public GameObject(string pName)
        {
            name = pName;
            // Every object starts with a RectTransform here, while in Unity a new GameObject gets
            // a plain Transform.
            Add(typeof(RectTransform), false);
            Player.mRoots.Add(transform);
        }

        public Transform transform { get { return (Transform)mComponents[0]; } }

        public bool activeSelf { get { return mActive; } }

        public bool activeInHierarchy { get { return mActive && (transform.mParent == null || transform.mParent.gameObject.activeInHierarchy); } }

        public void SetActive(bool pValue)
        {
            // Only the flag changes. Unlike Unity, activating an object never calls Awake or
            // OnEnable, so a component added while its object was inactive never gets Awake.
            mActive = pValue;
        }

        /// <summary>
        /// Finds an active object by its hierarchy path from a root, such as "App/Canvas".
        /// </summary>
        public static GameObject Find(string pPath)
        {
            string[] lNames = pPath.Trim('/').Split('/', 2);
            Transform lFound = Player.mRoots.Find(l => l.name == lNames[0]);
            if (lFound != null && lNames.Length > 1)
                lFound = lFound.Find(lNames[1]);
            return lFound != null && lFound.gameObject.activeInHierarchy ? lFound.gameObject : null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Add(typeof(T), true);
        }

        internal Component Add(Type pType, bool pAwake)
        {
            if (pType == typeof(RectTransform) && mComponents.Count > 0)
                return transform;
            Component lComp = (Component)Activator.CreateInstance(pType);
            lComp.gameObject = this;
            mComponents.Add(lComp);
            if (pAwake)
                Player.Awake(lComp);
            return lComp;
        }

        public T GetComponent<T>()
        {
            return mComponents.OfType<T>().FirstOrDefault();
        }

        internal Component GetComponent(Type pType)
        {
            return mComponents.FirstOrDefault(pType.IsInstanceOfType);
        }

        internal T InChildren<T>()
        {
            if (!activeInHierarchy)
                return default;
            T lFound = GetComponent<T>();
            return lFound != null ? lFound : transform.mChildren.Select(l => l.gameObject.InChildren<T>()).FirstOrDefault(l => l != null);
        }

        internal void MarkDestroyed()
        {
            mDestroyed = true;
            mComponents.ForEach(l => l.mDestroyed = true);
            transform.mChildren.ForEach(l => l.gameObject.MarkDestroyed());
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.InChildren<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool mStarted;

        public Coroutine StartCoroutine(IEnumerator pRoutine)
        {
            return Player.StartCoroutine(this, pRoutine);
        }
    }

    public class Transform : Component
    {
        internal Transform mParent;
        internal List<Transform> mChildren = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// The parents' positions added up; rotation and scale are not modelled.
        /// </summary>
        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = mParent == null ? value : value - mParent.position; }
        }

        public void SetParent(Transform pParent)
        {
            (mParent == null ? Player.mRoots : mParent.mChildren).Remove(this);
            // localPosition is kept, so the world position moves with the new parent. Unity's
            // SetParent(parent) keeps the world position instead.
            mParent = pParent;
            (pParent == null ? Player.mRoots : pParent.mChildren).Add(this);
        }

        public void SetAsLastSibling()
        {
            Transform lParent = mParent;
            SetParent(lParent);
        }

        public Transform Find(string pPath)
        {
            Transform lFound = this;
            foreach (string lName in pPath.Split('/'))
            {
                lFound = lFound.mChildren.Find(l => l.name == lName);
                if (lFound == null)
                    return null;
            }
            return lFound;
        }
    }

    /// <summary>
    /// The pivot is fixed at the centre: offsets, size and anchored position follow one another.
    /// </summary>
    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        public Vector2 anchorMin = new Vector2(.5f, .5f);
        public Vector2 anchorMax = new Vector2(.5f, .5f);
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;

        public Vector2 offsetMin
        {
            get { return anchoredPosition - sizeDelta * .5f; }
            set { Vector2 lMax = offsetMax; sizeDelta = lMax - value; anchoredPosition = (lMax + value) * .5f; }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + sizeDelta * .5f; }
            set { Vector2 lMin = offsetMin; sizeDelta = value - lMin; anchoredPosition = (lMin + value) * .5f; }
        }

        public Rect rect { get { return new Rect(sizeDelta * -.5f, sizeDelta); } }

        public void SetSizeWithCurrentAnchors(Axis pAxis, float pSize)
        {
            if (pAxis == Axis.Horizontal)
                sizeDelta.x = pSize;
            else
                sizeDelta.y = pSize;
        }
    }
}
