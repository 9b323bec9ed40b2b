using UnityEngine;

public class Utils
{
    /// <summary>
    /// True when the sublevel, given as "<level>-<sublevel>" such as "3-3", is saved as
    /// completed: PlayerPrefs "level3-3completed" is 1.
    /// </summary>
    public bool CheckLevelCompleted(string level)
    {
        return PlayerPrefs.GetInt("level" + level + "completed") == 1;
    }
}
