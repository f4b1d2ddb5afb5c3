/*
 * When GameManager switches to the Battle state, turns off physics contact between every weapon
 * collider and every unit collider present in the scene at that moment. Weapons and units spawned
 * later are not included.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CollistionIgnorer : MonoBehaviour
{
    private GameManager _gameManager;
    private List<WeaponBase> _weaponScripts;
    private List<UnitCore> _unitMarks;

    public GameManager GameManager
    {
        get { return _gameManager ?? (_gameManager = FindObjectOfType<GameManager>()); }
    }

    void Start()
    {
        GameManager.GameStateChanged += GameManager_GameStateChanged;
    }

    private void GameManager_GameStateChanged(GameStateEnum stateEnum)
    {
        if (stateEnum == GameStateEnum.Battle)
        {
            IgnoreCollision();
        }
    }

    private void IgnoreCollision()
    {
        _weaponScripts = FindObjectsOfType<WeaponBase>().ToList();
        _unitMarks = FindObjectsOfType<UnitCore>().ToList();

        // Pairs are set per unit, weapon and weapon collider, so 10 units and 10 weapons with 2
        // colliders each make 200 IgnoreCollision calls.
        _unitMarks.ForEach(x =>
        {
            Collider col = x.Collider;
            // A unit without a collider is logged and skipped, and the remaining units are still
            // handled.
            if (col == null)
            {
                Debug.LogErrorFormat("Error no character collider for {0}", x.transform.name);
                return;
            }
            _weaponScripts.ForEach(
                w =>
                {
                    w.WeaponColliders.ForEach(wcol =>
                    {
                        Physics.IgnoreCollision(wcol, col,
                            true);
                    });
                }
            );
        });
    }

    public void IgnoreCollisionWithCharacterControllers(ProjectileScript projectileScript)
    {
        _unitMarks.ForEach(x =>
        {
        });
    }
}
