/*
 * Plays the cannon's firing clip on its Animator when the sibling CannonScript raises
 * PrepareToFire, and routes Fired to a loading step. Both components are fetched lazily from this
 * GameObject, where RequireComponent guarantees they exist.
 */
using Pathfinding;
using UnityEngine;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(CannonScript))]
public class CannonAnimator : MonoBehaviour
{
    private Animator _weaponAnimator;

    public Animator WeaponAnimator
    {
        get { return _weaponAnimator ?? (_weaponAnimator = GetComponent<Animator>()); }
    }

    private CannonScript _cannonScript;

    public CannonScript CannonScript
    {
        get { return _cannonScript ?? (_cannonScript = GetComponent<CannonScript>()); }
    }

    void Start()
    {
        // Subscribed in Start, so events raised before this object starts are missed.
        CannonScript.PrepareToFire += CannonScript_PrepareToFire;
        CannonScript.Fired += CannonScript_Fired;
    }

    void CannonScript_Fired()
    {
        ShowLoadingAnimation();
    }

    void CannonScript_PrepareToFire()
    {
        ShowFiringAnimation();
    }

    void ShowLoadingAnimation()
    {
    }

    void ShowFiringAnimation()
    {
        WeaponAnimator.Play("Catapult_shot");
    }
}
