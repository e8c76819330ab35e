// Stand-in for Unity's Component, Behaviour, MonoBehaviour and ScriptableObject (plain, no renderer/physics)
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        /// <summary>
        /// This is a plain string comparison. Unity reports an error when the tag is not defined in
        /// the project, and this stub never does.
        /// </summary>
        public bool CompareTag(string tag)
        {
            return owner.tag == tag;
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return owner.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return owner.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return owner.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return owner.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return owner.GetComponentsInChildren<T>(includeInactive);
        }

        public void SendMessage(string methodName)
        {
            owner.SendMessage(methodName);
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awoken;
        internal bool enabledCalled;
        internal bool started;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value)
                    return;
                on = value;
                World.EnabledChanged(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            World.AddInvoke(this, methodName, time);
        }

        public void CancelInvoke()
        {
            World.invokes.RemoveAll(i => ReferenceEquals(i.target, this));
        }

        public void CancelInvoke(string methodName)
        {
            World.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return World.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            IEnumerator routine = World.CallForRoutine(this, methodName);
            if (routine == null)
                return null;
            return World.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            World.coroutines.RemoveAll(c => ReferenceEquals(c.owner, this) && c.methodName == methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            World.coroutines.RemoveAll(c => ReferenceEquals(c.owner, this) && c.routine == routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            World.coroutines.Remove(routine);
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Unity's CreateInstance also runs Awake and OnEnable on the new object. This stub only
        /// constructs it, which includes non-public constructors.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)Activator.CreateInstance(typeof(T), true);
        }
    }
}
