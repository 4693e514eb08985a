using UnityEngine;

/// <summary>
/// Saved progress: the index of the level the player is on, 1 before any win.
/// </summary>
public static class PreferenceManager
{
    private const string LevelLockingKey = "LevelLockingIndex";

    public static int getLevelLockingIndex()
    {
        return PlayerPrefs.GetInt(LevelLockingKey, 1);
    }

    public static void setLevelLockingIndex(int index)
    {
        PlayerPrefs.SetInt(LevelLockingKey, index);
    }
}
