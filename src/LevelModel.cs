/*
 * Plain data for one level: its number and whether it is unlocked.
 */
using UnityEngine;

public class LevelModel 
{
 
    public bool IsUnlocked { get; set; }
    public int Number { get; set; }
}
