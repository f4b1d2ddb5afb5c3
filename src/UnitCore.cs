/*
 * Ties a unit's health, ragdoll and controller together and answers distance queries about other
 * units. Start disables the PuppetMaster, subscribes to ragdoll damage, element destruction and
 * health-below-zero events, and applies the configuration matching UnitType. Ragdoll hits lower
 * Health.Hp, and destroying a vital body part drains it. When Health goes below zero, the
 * WeaponScripts under the root are disabled and Die raises UnitDie before a coroutine hands the
 * body to the PuppetMaster. Neighbour queries read UnitManager's unit list and filter by Side and
 * liveness.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RootMotion.Dynamics;
using UnityEngine;

public class UnitCore : MonoBehaviour
{
    public UnitTypeEnum UnitType;
    public event Action<UnitCore> UnitDie;

    private UnitConfigurationEntrySO _unitConfigurationEntrySo;

    public UnitConfigurationEntrySO UnitConfigurationEntrySo
    {
        get
        {
            // Cached as the first entry whose UnitType matches; when none matches the field stays
            // null and the lookup repeats on each read.
            return _unitConfigurationEntrySo ?? (_unitConfigurationEntrySo = UnitDeploymentManager.UnitConfigurationListSo.UnitsConfigurations.FirstOrDefault(x => x.UnitType == UnitType));
        }
    }

    private Collider _collider;

    public Collider Collider
    {
        get { return _collider ?? (_collider = GetComponent<Collider>()); }
    }

    private UnitMark _unitMark;

    public UnitMark UnitMark
    {
        get { return _unitMark ?? (_unitMark = GetComponent<UnitMark>()); }
    }

    private UnitManager _unitManager;

    public UnitManager UnitManager
    {
        get { return _unitManager ?? (_unitManager = FindObjectOfType<UnitManager>()); }
    }

    private Health _health;

    public Health Health
    {
        get { return _health ?? (_health = GetComponent<Health>()); }
    }

    private RagdollManager _ragdollManager;

    public RagdollManager RagdollManager
    {
        // Searched from the hierarchy root, inactive children included, so the ragdoll may sit on
        // a different branch than this object.
        get { return _ragdollManager ?? (_ragdollManager = RootTransform.GetComponentInChildren<RagdollManager>(true)); }
    }

    private PuppetMaster _puppetMaster;

    public PuppetMaster PuppetMaster
    {
        get { return _puppetMaster ?? (_puppetMaster = RootTransform.GetComponentInChildren<PuppetMaster>(true)); }
    }

    private GameManager _gameManager;

    public GameManager GameManager
    {
        get { return _gameManager ?? (_gameManager = FindObjectOfType<GameManager>()); }
    }

    private UnitDeploymentManager _deploymentManager;

    public UnitDeploymentManager UnitDeploymentManager
    {
        get { return _deploymentManager ?? (_deploymentManager = FindObjectOfType<UnitDeploymentManager>()); }
    }

    private UnitControllerBase _unitControllerBase;

    public UnitControllerBase UnitControllerBase
    {
        get { return _unitControllerBase ?? (_unitControllerBase = GetComponent<UnitControllerBase>()); }
    }

    private UnitControl _unitControl;

    public UnitControl UnitControl
    {
        get { return _unitControl ?? (_unitControl = GetComponent<UnitControl>()); }
    }

    public bool IsAlive
    {
        get { return Health.Alive; }
    }

    public Transform RootTransform
    {
        get { return transform.root; }
    }

    /// <summary>
    /// Picks the nearest living unit on another Side by straight-line distance, or null if none
    /// exists; e.g. enemies 3 and 5 units away yield the one at 3.
    /// </summary>
    public UnitMark GetClosestEnemy()
    {
        var allUnits = UnitManager.GetAllUnits();
        var closestEnemy =
            allUnits.Where(x => x.Side != UnitMark.Side && x.UnitCore.IsAlive && x.transform != transform).OrderBy(
                x => Vector3.Distance(transform.position, x.transform.position)).FirstOrDefault();

        return closestEnemy;
    }

    /// <summary>
    /// Same search as GetClosestEnemy, limited to this unit's Side and skipping itself by
    /// transform.
    /// </summary>
    public UnitMark GetClosesdFriendly()
    {
        var allUnits = UnitManager.GetAllUnits();
        var closestEnemy =
            allUnits.Where(x => x.Side == UnitMark.Side && x.UnitCore.IsAlive && x.transform != transform).OrderBy(
                x => Vector3.Distance(transform.position, x.transform.position)).FirstOrDefault();

        return closestEnemy;
    }

    /// <summary>
    /// Adds a not-full-health filter, giving the nearest injured living ally; null when no other
    /// living ally is damaged.
    /// </summary>
    public UnitMark GetClosesdDamagedFriendly()
    {
        var allUnits = UnitManager.GetAllUnits();
        var closestEnemy =
            allUnits.Where(
                x =>
                    x.Side == UnitMark.Side && x.UnitCore.IsAlive && !x.UnitCore.Health.IsFull && x.transform != transform)
                .OrderBy(x => Vector3.Distance(transform.position, x.transform.position)).FirstOrDefault();

        return closestEnemy;
    }

    /// <summary>
    /// Includes this unit itself when damaged and uses a strict distance below range. The unit list
    /// is copied on the call, but the Where is deferred, so positions and health are read when the
    /// result is enumerated.
    /// </summary>
    public IEnumerable<UnitMark> GetDamagedUnits(float range)
    {
        var allDamaged =
            UnitManager.GetAllUnits()
                .Where(
                    x => x.Side == UnitMark.Side && Vector3.Distance(transform.position, x.transform.position) < range && !x.UnitCore.Health.IsFull);

        return allDamaged;
    }

    void Start()
    {
        PuppetMaster.enabled = false;
        RagdollManager.TakeDamage += HealthColliders_TakeDamage;
        RagdollManager.ElementDestroyed += RagdollManager_ElementDestroyed;
        Health.HealthBelowZero += Health_HealthBelowZero;
        // Hands RagdollManager the ragdoll colliders, every weapon collider under the root and the
        // colliders on this GameObject for its weapon ignore setup.
        RagdollManager.ConfigureWeaponIgnoreColliders(RagdollManager.Colliders, RootTransform.GetComponentsInChildren<WeaponScript>().SelectMany(x => x.WeaponColliders).ToList(), GetComponents<Collider>().ToList());
        var unitConfiguration =
            UnitDeploymentManager.UnitConfigurationListSo.UnitsConfigurations.FirstOrDefault(
                x => x.UnitType == UnitType);
        // Without a matching entry, Health keeps its current StartHp and the controller is not
        // configured; only a log line is written.
        if (unitConfiguration != null)
        {
            Configure(unitConfiguration.TotalHealth);
            UnitControllerBase.Configure(unitConfiguration);
        }
        else
        {
            Debug.LogFormat("No unit config so for {0} config type {1} ", transform.root.name, UnitType);
        }
    }

    public void Configure(int health)
    {
        Health.StartHp = health;
        RagdollManager.ElementHealths.ForEach(x => { });
    }

    private void Health_HealthBelowZero(Health health)
    {
        // Weapons are switched off before Die, so UnitDie listeners see a unit that can no longer
        // attack.
        RootTransform.GetComponentsInChildren<WeaponScript>().ToList().ForEach(x =>
        {
            x.Disable();
        });
        Die();
    }

    private void RagdollManager_ElementDestroyed(RagdollManager ragdollManager, ElementHealth elementHealth)
    {
        // Destroying the spine, pelvis, head, or any thigh, calf or foot calls Health.DrainHp;
        // other body parts do not.
        if (elementHealth.BodyPartTypeType == BodyPartTypeEnum.Spine ||
            elementHealth.BodyPartTypeType == BodyPartTypeEnum.Pelvis ||
            elementHealth.BodyPartTypeType == BodyPartTypeEnum.Head ||
            elementHealth.BodyPartTypeType == BodyPartTypeEnum.CalfL ||
            elementHealth.BodyPartTypeType == BodyPartTypeEnum.CalfR ||
            elementHealth.BodyPartTypeType == BodyPartTypeEnum.ThighL ||
            elementHealth.BodyPartTypeType == BodyPartTypeEnum.ThighR ||
            elementHealth.BodyPartTypeType == BodyPartTypeEnum.FootL ||
            elementHealth.BodyPartTypeType == BodyPartTypeEnum.FootR)
        {
            Health.DrainHp();
        }
    }

    private void HealthColliders_TakeDamage(RagdollManager colliders, ElementHealth elementHealth, int damage)
    {
        if (!Health.Alive)
        {
            return;
        }
        var calcDamage = damage;
        // Damage is clamped to at least 1, so a hit of 0 or -3 still removes 1 HP.
        if (calcDamage < 1)
        {
            calcDamage = 1;
        }
        Health.Hp -= calcDamage;
        if (Health.Hp <= 0)
        {

        }
    }

    void Die()
    {
        // UnitManager listens here to re-check victory; the event fires before the ragdoll takes
        // over.
        if (UnitDie != null)
        {
            UnitDie(this);
        }
        StartCoroutine(DieAnimCor());
    }

    IEnumerator DieAnimCor()
    {
        // Turns the PuppetMaster on, then at the end of the frame freezes it with its default
        // state settings.
        PuppetMaster.enabled = true;
        yield return new WaitForEndOfFrame();
        PuppetMaster.Freeze(PuppetMaster.StateSettings.Default);
    }
}
