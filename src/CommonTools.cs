using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class CommonTools
{
    /// <summary>
    /// Plays Sound/Button; does nothing when sound is off.
    /// </summary>
    public static void PlayButtonSound()
    {
        PlaySoundManager.Instance.PlayAudio("Button");
    }

    /// <summary>
    /// "RRGGBB".
    /// </summary>
    public static Color HexToColor(string hex)
    {
        float[] values = new float[3];
        for (int i = 0; i < 3; i++)
        {
            values[i] = int.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber) / 255f;
        }
        return new Color(values[0], values[1], values[2], 1f);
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
