/*
 * Stores the unlock state of every level as a JSON list in PlayerPrefs. Every read deserializes
 * the stored string. An empty value, a parse failure or a list whose size is not LevelCount is
 * replaced by a fresh list of locked levels, which is saved back. Callers change the returned list
 * and assign it back to persist it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

public class GameStorageManager
{
    public const int LevelCount = 30;

    public static List<LevelModel> AllLevelsModels
    {
        get
        {
            var entries = PlayerPrefs.GetString("LevelsKey");
            try
            {
                if (string.IsNullOrEmpty(entries))
                    throw new ArgumentException();

                var ret = JsonConvert.DeserializeObject<List<LevelModel>>(entries);

                // For example, a saved list of 25 entries fails here, and progress is reset to 30
                // locked levels.
                if (ret.Count != LevelCount)
                    throw new ArgumentException();

                return ret;
            }
            catch (Exception)
            {
                var levels = GenerateLevelModels();
                AllLevelsModels = levels;
                return levels;
            }
        }
        set
        {
            var json = JsonConvert.SerializeObject(value);
            PlayerPrefs.SetString("LevelsKey", json);
        }
    }


    /// <summary>
    /// Odblokowues dany poziom
    /// </summary>
    public static void UnlockLevel(int level)
    {
        var levels = AllLevelsModels;
        var model = levels.FirstOrDefault(x => x.Number == level);

        if (model == null)
        {
            Debug.Log("Cannot find model to unlock " + level);
            return;
        }

        model.IsUnlocked = true;
        // The change only persists because the changed list is written back here.
        AllLevelsModels = levels;
    }

    /// <summary>
    /// Zwraca największy odblokowany poziom
    /// </summary>
    public static int MaxUnlockedLevel()
    {
        var levels = AllLevelsModels;

        // The result is 0 when nothing is unlocked, which is also the number of the first level.
        return levels.Any(x => x.IsUnlocked) ? levels.Where(x => x.IsUnlocked).Max(x => x.Number) : 0;
    }

    public static bool IsLevelUnlocked(int level)
    {
        var levels = AllLevelsModels;
        var model = levels.FirstOrDefault(x => x.Number == level);

        return model != null && model.IsUnlocked;
    }

    private static List<LevelModel> GenerateLevelModels()
    {
        var ret = new List<LevelModel>();

        // Levels are numbered from 0 to LevelCount - 1, and all of them start locked.
        for (int i = 0; i < LevelCount; i++)
        {
            var item = new LevelModel
            {
                IsUnlocked = false,
                Number = i
            };
            ret.Add(item);
        }
        return ret;
    }
}
