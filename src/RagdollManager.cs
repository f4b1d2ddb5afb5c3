using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The ragdoll under a unit's root; relays its parts' damage and destruction.
/// </summary>
public class RagdollManager : MonoBehaviour
{
    public event Action<RagdollManager, ElementHealth, int> TakeDamage;
    public event Action<RagdollManager, ElementHealth> ElementDestroyed;

    private List<ElementHealth> _elementHealths;

    public List<ElementHealth> ElementHealths
    {
        get { return _elementHealths ?? (_elementHealths = GetComponentsInChildren<ElementHealth>(true).ToList()); }
    }

    private List<Collider> _colliders;

    public List<Collider> Colliders
    {
        get { return _colliders ?? (_colliders = GetComponentsInChildren<Collider>(true).ToList()); }
    }

    private void Start()
    {
        ElementHealths.ForEach(x => { x.ElementDestoyed += Element_ElementDestoyed; });
    }

    public void ElementTookDamage(ElementHealth elementHealth, int damage)
    {
        if (TakeDamage != null) TakeDamage(this, elementHealth, damage);
    }

    private void Element_ElementDestoyed(ElementHealth elementHealth)
    {
        if (ElementDestroyed != null) ElementDestroyed(this, elementHealth);
    }

    /// <summary>
    /// A unit's own weapons never touch its own ragdoll or character collider, nor its character
    /// collider its ragdoll.
    /// </summary>
    public void ConfigureWeaponIgnoreColliders(List<Collider> ragdoll, List<Collider> weapons, List<Collider> character)
    {
        weapons.ForEach(w =>
        {
            ragdoll.ForEach(r => { Physics.IgnoreCollision(w, r); });
            character.ForEach(c => { Physics.IgnoreCollision(w, c); });
        });
        character.ForEach(c =>
        {
            ragdoll.ForEach(r => { Physics.IgnoreCollision(c, r); });
        });
    }
}
