using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A unit's weapon: while not disabled, a body part it touches takes the unit's damage.
/// </summary>
public class WeaponBase : MonoBehaviour
{
    private List<Collider> _weaponColliders;

    public List<Collider> WeaponColliders
    {
        get { return _weaponColliders ?? (_weaponColliders = GetComponentsInChildren<Collider>(true).ToList()); }
    }

    private Rigidbody _rigidbody;

    public Rigidbody Rigidbody
    {
        get { return _rigidbody ?? (_rigidbody = GetComponent<Rigidbody>()); }
    }

    private UnitCore _unitCore;

    public UnitCore UnitCore
    {
        get { return _unitCore ?? (_unitCore = GetComponentInParent<UnitCore>()); }
    }

    public bool Disabled { get; private set; }

    public virtual void Disable()
    {
        Disabled = true;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (Disabled) return;

        var elementHealth = collision.collider.GetComponent<ElementHealth>();
        if (elementHealth == null) return;

        elementHealth.TakeDamage(UnitCore.UnitConfigurationEntrySo.Damage);
    }
}
