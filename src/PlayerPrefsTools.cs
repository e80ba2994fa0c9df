using UnityEngine;

/// <summary>
/// Saved settings over PlayerPrefs; bools are kept as ints 1/0 and every write is saved at once.
/// </summary>
public static class PlayerPrefsTools
{
    public static void SetData(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    public static void SetData(string key, bool value)
    {
        SetData(key, value ? 1 : 0);
    }

    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
    }

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }
}
