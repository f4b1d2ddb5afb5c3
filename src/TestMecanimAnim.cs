/*
 * Copies its inspector fields into Animator parameters every frame, so the controller can be
 * driven by hand while testing. Enum fields are passed as integers; FireBow logs a timestamped
 * message and Stab does nothing.
 */
using System;
using Assets.Scripts.Enums;
using UnityEngine;

public class TestMecanimAnim : MonoBehaviour
{
    public float SpeedRelative;
    public bool Shoot;
    public bool Reload;
    public Assets.Scripts.Enums.MecanimEnums.DeathEnumType DeathEnumType;
    public Assets.Scripts.Enums.MecanimEnums.WeaponEnumType WeaponEnumType;
    public Assets.Scripts.Enums.MecanimEnums.AnimationIdleTypeEnum AnimationIdleTypeEnum;
    public Assets.Scripts.Enums.MecanimEnums.MeleeTypeEnum MeleeTypeEnum;
    private Animator _animator;

    public Animator Animator
    {
        get { return _animator ?? (_animator = GetComponent<Animator>()); }
    }

    private void Update()
    {
        Animator.SetFloat("Speed_f", SpeedRelative);
        Animator.SetBool("Shoot_b", Shoot);
        Animator.SetBool("Reload_b", Reload);
        // Each enum is cast to int, so the controller's integer conditions must use the enums'
        // underlying values.
        Animator.SetInteger("Animation_int", (int)AnimationIdleTypeEnum);
        Animator.SetInteger("WeaponType_int", (int)WeaponEnumType);
        Animator.SetInteger("MeleeType_int", (int)MeleeTypeEnum);
        Animator.SetInteger("DeathType_int", (int)DeathEnumType);
    }

    public void Stab()
    {
        
    }

    public void FireBow()
    {
        Debug.Log("FIRE BOOW TEST " + DateTime.Now);
    }
}
