/*
 * Serializable stats for one unit type, stored as entries in UnitConfigurationListSO; any field
 * left unset keeps the default shown here.
 */
using System;
using UnityEngine;

[Serializable]
public class UnitConfigurationEntrySO
{
    public UnitTypeEnum UnitType;  
    public int Damage;
    public float Spread;
    public int TotalHealth = 1000;
    public int HealthPerPart = 100;
    public int AvailableFromLevel = 1;
    public float Speed = 1.0f;
    public float Range = 1.0f;
    public string Name = "NoName";
    public int Price = 50;

}
