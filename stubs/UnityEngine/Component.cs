// Stand-in for Unity's Component: a part of a GameObject, with the component searches.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool Awoken;
        internal bool Started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        /// <summary>
        /// Depth first from this object; objects that are not active in the hierarchy are skipped
        /// unless includeInactive is set.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(transform, includeInactive, found);
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (var current = transform; current != null; current = current.parent)
            {
                var component = current.GetComponent<T>();
                if (component != null) return component;
            }
            return default(T);
        }

        private static void Collect<T>(Transform current, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !current.gameObject.activeInHierarchy) return;
            found.AddRange(current.GetComponents<T>());
            for (var i = 0; i < current.childCount; i++)
                Collect(current.GetChild(i), includeInactive, found);
        }

        internal virtual Component CloneTo(GameObject owner)
        {
            var clone = (Component) MemberwiseClone();
            clone.NewInstance();
            clone.gameObject = owner;
            clone.Awoken = false;
            clone.Started = false;
            owner.Components.Add(clone);
            return clone;
        }
    }
}
