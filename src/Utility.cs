using System;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Logs, byte conversions and the money and time texts the windows show.
/// </summary>
public class Utility
{
    public static void ShowDebugLog(object message)
    {
        Debug.Log(message);
    }

    public static void ShowErrorLog(object message)
    {
        Debug.LogError(message);
    }

    /// <summary>
    /// Brings a window's texts to the game's font. Fonts belong to the renderer, which draws the
    /// texts as they are here, so the texts keep theirs.
    /// </summary>
    public static void ChangeFrontInObject(GameObject obj)
    {
    }

    public static int[] GetIntArrayFromByteArray(byte[] bytes)
    {
        int[] result = new int[bytes.Length];
        for (int i = 0; i < bytes.Length; i++)
        {
            result[i] = bytes[i];
        }
        return result;
    }

    public class Convert
    {
        private static readonly NumberFormatInfo dots = new NumberFormatInfo { NumberGroupSeparator = "." };

        /// <summary>
        /// Money with dots between thousands, e.g. 1234567 gives "1.234.567".
        /// </summary>
        public static string Chip(long money)
        {
            return money.ToString("#,0", dots);
        }

        /// <summary>
        /// A money text from the web API or a jar table; one that is not a whole number is shown
        /// as it is.
        /// </summary>
        public static string Chip(string money)
        {
            double value;
            if (double.TryParse(money, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return Chip((long)value);
            }
            return money;
        }

        /// <summary>
        /// Short money for chips: 500 stays "500", 1000 gives "1K", 2500000 gives "2.5M".
        /// </summary>
        public static string ChipToK(long money)
        {
            if (money >= 1000000000)
            {
                return (money / 1000000000d).ToString("0.##", CultureInfo.InvariantCulture) + "B";
            }
            if (money >= 1000000)
            {
                return (money / 1000000d).ToString("0.##", CultureInfo.InvariantCulture) + "M";
            }
            if (money >= 1000)
            {
                return (money / 1000d).ToString("0.##", CultureInfo.InvariantCulture) + "K";
            }
            return money.ToString();
        }

        /// <summary>
        /// Replaces the currency codes IP and XU in a text with the names the settings give them.
        /// </summary>
        public static string ChangeTextToCurrentMoney(string text)
        {
            SystemModel stt = Singleton<GameManager>.Instance.stt;
            if (text == null || stt == null)
            {
                return text;
            }
            text = Regex.Replace(text, @"\bIP\b", stt.currentNameIP ?? "IP");
            return Regex.Replace(text, @"\bXU\b", stt.currentNameXu ?? "XU");
        }

        public static DateTime StringToTime(string time, string culture)
        {
            return DateTime.Parse(time, new CultureInfo(culture));
        }

        public static string TimeToStringShort(DateTime time)
        {
            return time.ToString("HH:mm dd/MM", CultureInfo.InvariantCulture);
        }

        public static string TimeToStringShortDay(DateTime time)
        {
            return time.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
