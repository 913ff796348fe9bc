// Stand-in for the game's Android native plugin: answers the "GameManager" object by message with host-set values. Not the project's code.
using UnityEngine;

public class AndroidNative
{
    public static string batteryLevel = "100";
    public static string simulator = "0";
    public static string carrier = "";
    public static string referrer = "";

    static void Answer(string method, string value) => GameObject.Find("GameManager")?.SendMessage(method, value);

    public static void GetBatteryLevel() => Answer("BatteryLevelGet", batteryLevel);
    public static void CheckSimulator() => Answer("IsSimulator", simulator);
    public static void GetCarrierName() => Answer("CarrierName", carrier);
    public static void GetRefererName() => Answer("RefererName", referrer);
}
