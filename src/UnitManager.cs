/*
 * Keeps the scene's unit list, raises selection events from clicks, and announces victory or
 * stalemate when a unit dies. The list is seeded in Start, then grows and shrinks as the
 * deployment manager places and deletes units; each registered unit's UnitDie triggers
 * CalculateVictory. Readers get copies taken under a lock on this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UnitManager : MonoBehaviour
{
    public event Action<UnitMark> UnitSelected;
    public event Action UnitDeseleted; 

    private List<UnitMark> _allUnits = new List<UnitMark>(); 

    public UnitMark SelectedUnitMark { get; private set; }

    private Clicker _clicker;

    public Clicker Clicker
    {
        get { return _clicker ?? (_clicker = FindObjectOfType<Clicker>()); }
    }

    private UnitDeploymentManager _unitDeploymentManager;

    public UnitDeploymentManager UnitDeploymentManager
    {
        get { return _unitDeploymentManager ?? (_unitDeploymentManager = FindObjectOfType<UnitDeploymentManager>()); }
    }

    /// <summary>
    /// Filters by the Side read through each unit's UnitCore.UnitMark and returns a new list.
    /// </summary>
    public List<UnitMark> GetUnitFromSide(int side)
    {
        lock(this)
            return _allUnits.Where(x => x.UnitCore.UnitMark.Side == side).ToList();
    }

    void Start()
    {
        lock (this)
        {
            // Seeds the list from every UnitMark present at start; deployment events are
            // subscribed only afterwards, so later units arrive through UnitPlaced.
            _allUnits = FindObjectsOfType<UnitMark>().ToList();
            _allUnits.ForEach(x =>
            {
                x.UnitCore.UnitDie += UnitBase_UnitDie;
            });
        }
        UnitDeploymentManager.UnitPlaced += UnitDeploymentManager_UnitPlaced;
        UnitDeploymentManager.UnitDeleted += UnitDeploymentManager_UnitDeleted;
        Clicker.ElementClicked += Clicker_ElementClicked;
    }

    void Clicker_ElementClicked(CameraRayResult result)
    {
        // A click on anything that is not a unit raises UnitDeseleted instead of UnitSelected.
        var clickedMark = TryGetUnitMark(result);
        if (clickedMark != null)
        {
            if (UnitSelected != null)
            {
                UnitSelected(clickedMark);
            }
        }
        else
        {
            if (UnitDeseleted != null)
            {
                UnitDeseleted();
            }
        }

    }

    private void UnitDeploymentManager_UnitDeleted(UnitDeploymentMark deploymentMark)
    {
        lock (this)
        {
            var unitMark = deploymentMark.RootTransform.GetComponent<UnitMark>();
            if (unitMark == null) unitMark = deploymentMark.RootTransform.GetComponentInChildren<UnitMark>();
            if (unitMark == null)
            {
                Debug.LogError("Error cannot remove unit from cache : " + deploymentMark.RootTransform.name);
            }
            else
            {
                _allUnits.Remove(unitMark);
            }
        }
    }

    private void UnitDeploymentManager_UnitPlaced(UnitDeploymentMark deploymentMark)
    {
        lock (this)
        {
            var unitMark = deploymentMark.RootTransform.GetComponent<UnitMark>();
            if (unitMark == null) unitMark = deploymentMark.RootTransform.GetComponentInChildren<UnitMark>();
            if (unitMark == null)
            {
                Debug.LogError("Error cannot remove unit from cache : " + deploymentMark.RootTransform.name);
            }
            else
            {
                var unit = unitMark.UnitCore;
                // Subscribing here makes the death of a deployed unit run the victory check.
                unit.UnitDie += UnitBase_UnitDie;
                _allUnits.Add(unitMark);
            }
        }
    }

    void UnitBase_UnitDie(UnitCore die)
    {
        CalculateVictory();
    }
    public event Action<int> Victory;

    public event Action StaleMate;

    private void CalculateVictory()
    {
        // Sides are fixed as 1 and 2. A side with no units counts as dead because All is true on
        // an empty list; e.g. two dead side-1 units and no side-2 units gives a stalemate.
        var side1Units = GetUnitFromSide(1);
        var side2Units = GetUnitFromSide(2);

        var isSide1Dead = false;
        var isSide2Dead = false;

        if (side1Units.All(x => !x.UnitCore.IsAlive))
        {
            isSide1Dead = true;
        }

        if (side2Units.All(x => !x.UnitCore.IsAlive))
        {
            isSide2Dead = true;
        }

        if (isSide1Dead && isSide2Dead)
        {
            if (StaleMate != null)
            {
                StaleMate();
            }
        }
        else
        {
            // Victory carries the winning side: side 1 dead announces 2, side 2 dead announces 1.
            // With both sides alive nothing is raised.
            if (isSide1Dead && Victory != null)
            {
                Victory(2);
            }
            if (isSide2Dead && Victory != null)
            {
                Victory(1);
            }
        }
    }

    public List<UnitMark> GetAllUnits()
    {

        // Returns a copy, so callers can enumerate it while units are added or removed.
        lock (this)
            return _allUnits.ToList();
    }

    UnitMark TryGetUnitMark(CameraRayResult result)
    {
        // Resolves the clicked object's root to its UnitDeploymentMark, on the root first and then
        // among its children, and returns that unit's UnitMark; null when none is found.
        var unit = result.HitTransform.root.GetComponent<UnitDeploymentMark>();
        if (unit == null) unit = result.HitTransform.root.GetComponentInChildren<UnitDeploymentMark>();
        return unit == null ? null : unit.UnitCore.UnitMark;
    }
}
