/*
 * Derives the level number from the active scene's name, returning -1 for any scene whose
 * lowercased name lacks "level".
 */
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Levels
{
    public class LevelInfo
    {
        public static int GetCurrentLevel()
        {
            Scene activeScene = SceneManager.GetActiveScene();

            string sceneName = activeScene.name.ToLower();
            if (sceneName.Contains("level"))
            {
                // Every "level" substring is removed, so "Level12" gives 12; if what remains is
                // not an integer, int.Parse throws.
                sceneName = sceneName.Replace("level", string.Empty);
                return int.Parse(sceneName);
            }

            return -1;
        }
    }
}
