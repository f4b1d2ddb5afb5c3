using UnityEngine;

/// <summary>
/// One component cached by ScriptManager for its owner transform.
/// </summary>
public class ComponentCacheEntry
{
    public ComponentCacheEntry(Transform owner, Component component)
    {
        Owner = owner;
        CachedComponent = component;
    }

    public Transform Owner { get; private set; }
    public Component CachedComponent { get; private set; }
}
