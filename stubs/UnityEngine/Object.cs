// Stand-in for Unity's UnityEngine.Object: names, instance ids, destroyed-as-null, Destroy,
// Instantiate of a whole hierarchy and the scene searches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int _nextId;
        private int _instanceId = ++_nextId;
        internal bool Destroyed;

        internal void NewInstance()
        {
            _instanceId = ++_nextId;
        }

        public virtual string name { get; set; }

        public int GetInstanceID()
        {
            return _instanceId;
        }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b) return !a && !b;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Compares references only, whereas Unity's Equals, like ==, also counts a destroyed
        /// object as equal to null.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return _instanceId;
        }

        /// <summary>
        /// The object goes at the end of the frame, as in Unity.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj) EngineLoop.PendingDestroys.Add(obj);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as Component;
            var copy = Copy(source != null ? source.gameObject : (GameObject) (Object) original);
            // The copy keeps the original's name, whereas Unity appends (Clone) to it.
            return original is GameObject ? (T) (Object) copy.Root : (T) copy.Map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            var transform = copy is GameObject ? ((GameObject) (Object) copy).transform : ((Component) (Object) copy).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Components on active scene objects only; prefabs and inactive objects are never found.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are searched, so asking for GameObject finds nothing here, while
            // Unity returns the active game objects.
            return GameObject.All.Where(x => x.InScene && x.activeInHierarchy)
                .SelectMany(x => x.Components).OfType<T>().ToArray();
        }

        private class HierarchyCopy
        {
            public GameObject Root;
            public readonly Dictionary<Object, Object> Map = new Dictionary<Object, Object>();
        }

        private static HierarchyCopy Copy(GameObject original)
        {
            var copy = new HierarchyCopy();
            copy.Root = CopyObject(original, null, copy.Map);
            foreach (var pair in copy.Map.Where(x => x.Value is Component).ToList())
                RemapFields(pair.Value, copy.Map);
            return copy;
        }

        private static GameObject CopyObject(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name);
            if (original.transform is RectTransform) copy.AddComponent<RectTransform>();
            copy.SetActive(original.activeSelf);
            copy.layer = original.layer;
            copy.transform.CopyLocalPose(original.transform, parent);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.Components.Where(x => !(x is Transform)))
            {
                var clone = component.CloneTo(copy);
                map[component] = clone;
            }
            for (var i = 0; i < original.transform.childCount; i++)
                CopyObject(original.transform.GetChild(i).gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>
        /// Points every field that referred to a part of the original hierarchy at its copy.
        /// </summary>
        private static void RemapFields(Object target, Dictionary<Object, Object> map)
        {
            for (var type = target.GetType(); type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                // Walks every instance field, private ones included, whereas Unity carries over
                // and remaps only serialized fields.
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(target);
                    var reference = value as Object;
                    Object mapped;
                    if (reference != null && map.TryGetValue(reference, out mapped))
                        field.SetValue(target, mapped);
                    // Only generic lists of objects are remapped, so an array field keeps pointing
                    // into the original hierarchy, though Unity remaps serialized arrays too.
                    var list = value as IList;
                    if (list != null && field.FieldType.IsGenericType && typeof(Object).IsAssignableFrom(field.FieldType.GetGenericArguments()[0]))
                    {
                        var newList = (IList) Activator.CreateInstance(field.FieldType);
                        foreach (var item in list)
                            newList.Add(item != null && map.ContainsKey((Object) item) ? map[(Object) item] : item);
                        field.SetValue(target, newList);
                    }
                }
            }
        }
    }
}
