using System;
using UnityEngine;

/// <summary>
/// A unit's hit points. HealthBelowZero is raised once, when Hp first falls to 0 or below.
/// </summary>
public class Health : MonoBehaviour
{
    public event Action<Health> HealthBelowZero;

    private int _startHp = 100;
    private int _hp = 100;
    private bool _belowZero;

    /// <summary>
    /// Setting it fills Hp.
    /// </summary>
    public int StartHp
    {
        get { return _startHp; }
        set
        {
            _startHp = value;
            Hp = value;
        }
    }

    public int Hp
    {
        get { return _hp; }
        set
        {
            _hp = value;
            if (_hp > 0 || _belowZero) return;

            _belowZero = true;
            if (HealthBelowZero != null) HealthBelowZero(this);
        }
    }

    public bool Alive
    {
        get { return Hp > 0; }
    }

    public bool IsFull
    {
        get { return Hp >= StartHp; }
    }

    public void DrainHp()
    {
        Hp = 0;
    }
}
