// Stand-in for PlayerPrefsX, an outside script that no registry serves: only the two members that
// the scripts call. An int array is kept in PlayerPrefs as one string, the numbers joined by commas.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    // Empty for a key never set.
    public static int[] GetIntArray(string key)
    {
        string saved = PlayerPrefs.GetString(key, "");
        return saved == "" ? new int[0] : saved.Split(',').Select(int.Parse).ToArray();
    }

    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
    }
}
