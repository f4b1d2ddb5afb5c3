/*
 * Fires projectiles on a timer during battle. Each frame, while the game is in battle and the unit
 * lives, a TimedAction is fed the frame time, and Fire runs when its TryReset with ReloadTime
 * succeeds. Fire spawns a copy of the prefab at the muzzle with speed and damage, and has it
 * ignore character colliders. PrepareToFire and Fired are raised around each shot.
 */
using System;
using UnityEngine;

/// <summary>
/// In battle, while its unit lives, fires a copy of the projectile prefab from the muzzle every
/// ReloadTime seconds.
/// </summary>
public class CannonScript : MonoBehaviour
{
    public Transform ProjectilePrefab;
    public Transform Muzzle;
    public float ReloadTime = 3f;
    public float ProjectileSpeed = 10f;

    public event Action PrepareToFire;
    public event Action Fired;

    private readonly TimedAction _reload = new TimedAction();

    private UnitCore _unitCore;

    public UnitCore UnitCore
    {
        // The unit is looked up among the parents and cached. A null result is looked up again on
        // the next read.
        get { return _unitCore ?? (_unitCore = GetComponentInParent<UnitCore>()); }
    }

    private CollistionIgnorer _collistionIgnorer;

    public CollistionIgnorer CollistionIgnorer
    {
        get { return _collistionIgnorer ?? (_collistionIgnorer = FindObjectOfType<CollistionIgnorer>()); }
    }

    private void Update()
    {
        if (UnitCore.GameManager.GameState != GameStateEnum.Battle || !UnitCore.IsAlive) return;

        _reload.Update(Time.deltaTime);
        if (_reload.TryReset(ReloadTime))
        {
            Fire();
        }
    }

    private void Fire()
    {
        if (PrepareToFire != null) PrepareToFire();

        var projectile = Instantiate(ProjectilePrefab, Muzzle.position, Muzzle.rotation);
        // With the default speed of 10, the stone travels at 10 units a second along the muzzle's
        // forward axis.
        projectile.GetComponent<Rigidbody>().velocity = Muzzle.forward * ProjectileSpeed;
        var projectileScript = projectile.GetComponent<ProjectileScript>();
        // The damage comes from the unit's configuration, for example 100 for the level scene's
        // Catapult.
        projectileScript.Damage = UnitCore.UnitConfigurationEntrySo.Damage;
        CollistionIgnorer.IgnoreCollisionWithCharacterControllers(projectileScript);

        if (Fired != null) Fired();
    }
}
