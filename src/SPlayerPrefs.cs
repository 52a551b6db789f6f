using UnityEngine;

/// <summary>
/// The game's second save store: currency, the special power, purchase flags and achievements.
/// Its entries live in PlayerPrefs under the "S_" prefix, so they never mix with plain
/// PlayerPrefs keys of the same name.
/// </summary>
public static class SPlayerPrefs {

    private const string prefix = "S_";

    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(prefix + key, 0);
    }

    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(prefix + key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(prefix + key, value);
    }

    /// <summary>
    /// A missing key gives defaultValue back as it is, null included.
    /// </summary>
    public static string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.HasKey(prefix + key) ? PlayerPrefs.GetString(prefix + key) : defaultValue;
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(prefix + key, value);
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }
}
