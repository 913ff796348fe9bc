// Stand-in for the game's Android native plugin: answers the "GameManager" object by message on the next frame, as UnitySendMessage does, with host-set values. Not the project's code.
using System.Collections.Generic;
using UnityEngine;

public class AndroidNative
{
    public static string batteryLevel = "100";
    public static string simulator = "0";
    public static string carrier = "";
    public static string referrer = "";

    static readonly List<(int frame, string method, string value)> s_answers = new List<(int, string, string)>();

    static AndroidNative()
    {
        Engine.frameHooks.Add(_ =>
        {
            foreach (var a in s_answers.ToArray())
                if (a.frame < Time.frameCount && s_answers.Remove(a)) GameObject.Find("GameManager")?.SendMessage(a.method, a.value);
        });
        Engine.resetHooks.Add(s_answers.Clear);
    }

    static void Answer(string method, string value) => s_answers.Add((Time.frameCount, method, value));

    public static void GetBatteryLevel() => Answer("BatteryLevelGet", batteryLevel);
    public static void CheckSimulator() => Answer("IsSimulator", simulator);
    public static void GetCarrierName() => Answer("CarrierName", carrier);
    public static void GetRefererName() => Answer("RefererName", referrer);
}
