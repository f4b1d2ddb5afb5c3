using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The components cached by ScriptManager for its owner transform.
/// </summary>
public class ComponentCacheEntryMultiple
{
    public ComponentCacheEntryMultiple(Transform owner, Type componentType, List<Component> components)
    {
        Owner = owner;
        ComponentType = componentType;
        CachedComponent = components;
    }

    public Transform Owner { get; private set; }
    public Type ComponentType { get; private set; }
    public List<Component> CachedComponent { get; private set; }
}
