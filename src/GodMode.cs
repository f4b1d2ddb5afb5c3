/*
 * Marks every stored level unlocked and writes the list back to storage.
 */
using UnityEngine;

public class GodMode
{
    public static void UnlockAllLevels()
    {
        var models = GameStorageManager.AllLevelsModels;

        models.ForEach(x => { x.IsUnlocked = true; });

        GameStorageManager.AllLevelsModels = models;
    }
}
