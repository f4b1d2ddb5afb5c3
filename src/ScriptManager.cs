/*
 * Serves static lookups through a single ScriptManager found in the scene and caches the results,
 * so repeated calls skip Unity's searches. Singletons come from FindObjectOfType and are kept in
 * one object list. Component lookups use four separate caches: for one or many components, on the
 * transform alone or together with its children. A miss queries Unity, and only a non-empty result
 * is cached, so a failed lookup searches again on the next call. Cached components are returned as
 * stored, so components added or removed later are not seen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Scene-wide lookup cache. The component caches are keyed by the owner transform's instance ID
/// and the component type asked for.
/// </summary>
public class ScriptManager : MonoBehaviour
{
    /// <summary>
    /// Start sets this, Current finds it lazily before then, and OnDestroy clears it only if it
    /// still points to this instance.
    /// </summary>
    private static ScriptManager _current;
    private readonly List<ComponentCacheEntry> _componentsOwnesCacheSelf = new List<ComponentCacheEntry>();
    private readonly List<ComponentCacheEntry> _componentsOwnesCacheSelfChild = new List<ComponentCacheEntry>();
    private readonly List<ComponentCacheEntryMultiple> _componentsOwnesCacheSelfMulti =
        new List<ComponentCacheEntryMultiple>();
    private readonly List<ComponentCacheEntryMultiple> _componentsOwnesCacheSelfChildMulti =
        new List<ComponentCacheEntryMultiple>();

    /// <summary>
    /// Matching uses OfType, so an instance of a derived type can answer a request for its base
    /// type.
    /// </summary>
    private readonly List<Object> _cache = new List<Object>();

    private static ScriptManager Current
    {
        get { return _current ?? (_current = FindObjectOfType<ScriptManager>()); }
    }

    private void Start()
    {
        _current = this;
    }

    private void OnDestroy()
    {
        // The check keeps a newer manager registered when an older one is destroyed.
        if (_current == this) _current = null;
    }

    public static T GetSingletonScript<T>() where T : Object
    {
        if (Current == null)
        {
            Debug.LogWarning("No ScriptManager on scene !");
            return null;
        }

        // Each cache read and write is locked on the manager instance.
        lock (Current)
        {
            var getFirstCache = Current._cache.OfType<T>().FirstOrDefault();
            // Unity's bool conversion is false for destroyed objects, so a destroyed cached entry
            // leads to a new scene search.
            if (getFirstCache) return getFirstCache;
        }

        var getFirst = FindObjectOfType<T>();

        // Nothing is cached when no object of type T exists, so later calls search again.
        if (getFirst == null) return null;

        lock (Current)
        {
            Current._cache.Add(getFirst);
        }

        return getFirst;
    }

    public static T GetComponentSelf<T>(Transform transform) where T : Component
    {
        lock (Current)
        {
            // A hit needs both the same owner instance ID and exactly the requested type T.
            var getFirstInCache =
                Current._componentsOwnesCacheSelf.FirstOrDefault(x => x.Owner.GetInstanceID() == transform.GetInstanceID() && x.ComponentType == typeof(T));

            if (getFirstInCache == null)
            {
                var getFirst = transform.GetComponent<T>();

                if (getFirst == null) return null;

                Current._componentsOwnesCacheSelf.Add(new ComponentCacheEntry(transform, typeof(T), getFirst));

                return getFirst;
            }

            // The entry was stored under typeof(T), so the cast back to T matches.
            return (T) getFirstInCache.CachedComponent;
        }
    }

    public static T GetComponentSelfChildren<T>(Transform transform) where T : Component
    {
        lock (Current)
        {
            var getFirstInCache =
                Current._componentsOwnesCacheSelfChild.FirstOrDefault(
                    x => x.Owner.GetInstanceID() == transform.GetInstanceID() && x.ComponentType == typeof(T));

            if (getFirstInCache == null)
            {
                var getFirst = transform.GetComponent<T>();
                // The object's own component is preferred, and children are searched only when it
                // has none.
                if (getFirst == null) getFirst = transform.GetComponentInChildren<T>();

                if (getFirst == null) return null;

                Current._componentsOwnesCacheSelfChild.Add(new ComponentCacheEntry(transform, typeof(T), getFirst));

                return getFirst;
            }

            return (T) getFirstInCache.CachedComponent;
        }
    }

    public static List<T> GetComponentsSelf<T>(Transform transform) where T : Component
    {
        lock (Current)
        {
            var getFirstInCache =
                Current._componentsOwnesCacheSelfMulti.FirstOrDefault(x => x.Owner.GetInstanceID() == transform.GetInstanceID() && x.ComponentType == typeof(T));

            if (getFirstInCache == null)
            {
                var getFirst = transform.GetComponents<T>().ToList();

                // An empty result is not cached, and a new empty list is returned.
                if (getFirst.Count == 0) return new List<T>();

                // The cache keeps its own list of Component, separate from the list returned to
                // the caller.
                Current._componentsOwnesCacheSelfMulti.Add(new ComponentCacheEntryMultiple(transform, typeof(T), getFirst.Select(x => (Component)x).ToList()));

                return getFirst;
            }

            // Each hit builds a new list, so callers may change it without touching the cache.
            return getFirstInCache.CachedComponent.Select(x => (T) x).ToList();
        }
    }

    public static List<T> GetComponentsSelfChildren<T>(Transform transform) where T : Component
    {
        lock (Current)
        {
            var getFirstInCache =
                Current._componentsOwnesCacheSelfChildMulti.FirstOrDefault(
                    x => x.Owner.GetInstanceID() == transform.GetInstanceID() && x.ComponentType == typeof(T));

            if (getFirstInCache == null)
            {
                var getFirst = transform.GetComponents<T>().ToList();
                // GetComponentsInChildren includes the transform itself, so its own components are
                // left out there.
                getFirst.AddRange(transform.GetComponentsInChildren<T>().Except(getFirst).ToList());

                // An empty result is returned fresh and not cached.
                if (getFirst.Count == 0) return new List<T>();

                Current._componentsOwnesCacheSelfChildMulti.Add(new ComponentCacheEntryMultiple(transform, typeof(T), getFirst.Select(x => (Component)x).ToList()));

                return getFirst;
            }

            return getFirstInCache.CachedComponent.Select(x => (T)x).ToList();
        }
    }
}
