using System;
using UnityEngine;

/// <summary>
/// One ragdoll body part with its own hit points.
/// </summary>
public class ElementHealth : MonoBehaviour
{
    public BodyPartTypeEnum BodyPartTypeType;
    public int Hp = 100;

    public event Action<ElementHealth> ElementDestoyed;
    public event Action<ElementHealth> ElementDisconnected;

    private bool _destroyed;
    private RagdollManager _ragdollManager;

    public RagdollManager RagdollManager
    {
        get { return _ragdollManager ?? (_ragdollManager = GetComponentInParent<RagdollManager>()); }
    }

    /// <summary>
    /// Lowers the part's hit points and tells its RagdollManager; ElementDestoyed is raised once,
    /// when they run out.
    /// </summary>
    public void TakeDamage(int damage)
    {
        Hp -= damage;
        RagdollManager.ElementTookDamage(this, damage);

        if (Hp > 0 || _destroyed) return;

        _destroyed = true;
        if (ElementDestoyed != null) ElementDestoyed(this);
    }

    /// <summary>
    /// Unity's message when the part's joint breaks.
    /// </summary>
    private void OnJointBreak(float breakForce)
    {
        if (ElementDisconnected != null) ElementDisconnected(this);
    }
}
