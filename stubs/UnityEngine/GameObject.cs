// Stand-in for Unity's GameObject: a named, active or inactive holder of components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> Components = new List<Component>();
        private bool _activeSelf = true;

        public GameObject() : this("GameObject")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            var ownTransform = new Transform();
            ownTransform.gameObject = this;
            Components.Add(ownTransform);
            All.Add(this);
        }

        /// <summary>
        /// Set by the host on a prefab's root: a hierarchy that is not in the scene, so it is never
        /// found and never started. Its copies are in the scene.
        /// </summary>
        public bool IsPrefab { get; set; }

        internal bool InScene
        {
            get { return !Destroyed && !transform.root.gameObject.IsPrefab; }
        }

        public Transform transform
        {
            get { return (Transform) Components[0]; }
        }

        public int layer { get; set; }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            _activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T) AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the components that the type's RequireComponent attributes ask for first.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!Components.Any(x => require.Type.IsInstanceOfType(x))) AddComponent(require.Type);
            }
            var component = (Component) Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is Transform)
            {
                // A RectTransform takes the place of the plain one, before any child is added.
                var old = transform;
                Components[0] = component;
                transform.CopyLocalPose(old, old.parent);
                old.SetParent(null);
                return component;
            }
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return Components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Calls the named method on every script of this object, as the host delivers a message
        /// such as OnJointBreak.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in GetComponents<MonoBehaviour>())
                EngineLoop.Send(script, methodName, value);
        }

        /// <summary>
        /// The first active scene object of that name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return All.FirstOrDefault(x => x.InScene && x.activeInHierarchy && x.name == name);
        }
    }
}
