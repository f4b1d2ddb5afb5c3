using UnityEngine;

/// <summary>
/// A launched projectile: the first body part it hits takes its damage, then it is destroyed.
/// </summary>
public class ProjectileScript : MonoBehaviour
{
    public int Damage;

    private bool _hit;

    private void OnCollisionEnter(Collision collision)
    {
        if (_hit) return;

        var elementHealth = collision.collider.GetComponent<ElementHealth>();
        if (elementHealth == null) return;

        _hit = true;
        elementHealth.TakeDamage(Damage);
        Destroy(gameObject);
    }
}
