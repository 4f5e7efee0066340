using UnityEngine;

/// <summary>
/// The game's save store: every value is kept in PlayerPrefs as text encrypted with StringEncryption,
/// the same form SaveLoad writes; a missing key reads as the default.
/// </summary>
public static class CryptoPrefs {

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, StringEncryption.EncryptDES(value));
    }

    public static string GetString(string key, string defaultValue)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            return defaultValue;
        }
        return StringEncryption.DecryptDES(PlayerPrefs.GetString(key));
    }

    public static void SetInt(string key, int value)
    {
        SetString(key, value.ToString());
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        return int.Parse(GetString(key, defaultValue.ToString()));
    }

    public static void SetFloat(string key, float value)
    {
        SetString(key, value.ToString());
    }

    public static float GetFloat(string key)
    {
        return float.Parse(GetString(key, "0"));
    }
}
