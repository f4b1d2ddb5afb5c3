using System;
using UnityEngine;

/// <summary>
/// One component cached by ScriptManager for its owner transform.
/// </summary>
public class ComponentCacheEntry
{
    public ComponentCacheEntry(Transform owner, Type componentType, Component component)
    {
        Owner = owner;
        ComponentType = componentType;
        CachedComponent = component;
    }

    public Transform Owner { get; private set; }
    public Type ComponentType { get; private set; }
    public Component CachedComponent { get; private set; }
}
