using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class CommonTools
{
    /// <summary>
    /// Plays Sound/Button; does nothing when the clip is missing or sound is off.
    /// </summary>
    public static void PlayButtonSound()
    {
        PlaySoundManager.Instance.PlayAudio("Button");
    }

    /// <summary>
    /// "RRGGBB" or "RRGGBBAA", with or without a leading '#'; anything else gives white.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        if (hex == null)
        {
            return Color.white;
        }
        hex = hex.Trim().TrimStart('#');
        if (hex.Length != 6 && hex.Length != 8)
        {
            return Color.white;
        }
        float[] values = { 1f, 1f, 1f, 1f };
        for (int i = 0; i < hex.Length / 2; i++)
        {
            int value;
            if (!int.TryParse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
            {
                return Color.white;
            }
            values[i] = value / 255f;
        }
        return new Color(values[0], values[1], values[2], values[3]);
    }

    public static Color StringToColor(string hex)
    {
        return HexToColor(hex);
    }

    /// <summary>
    /// True when every item except the wheel is owned.
    /// </summary>
    public static bool IsGetAllItem()
    {
        List<ItemTempData> items = SingletonClass<DataModuleManager>.Instance.GetDataModule<ItemTempDataModule>().listData;
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].Type != ItemTempType.Turntable && !items[i].IsHave)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A shuffled copy; the list passed in is left as it is.
    /// </summary>
    public static List<T> RandomList<T>(List<T> list)
    {
        List<T> result = new List<T>(list);
        for (int i = result.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            T temp = result[i];
            result[i] = result[j];
            result[j] = temp;
        }
        return result;
    }
}
