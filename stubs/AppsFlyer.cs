// Stand-in for the AppsFlyer SDK: keeps the conversion listener and answers the named object by message with host-set conversion data. Not the project's code.
using UnityEngine;

public class AppsFlyer
{
    public static string conversionData = "{}";
    public static string conversionObject, conversionOk;

    public static void setAppsFlyerKey(string key) { }
    public static void setAppID(string id) { }

    public static void createValidateInAppListener(string obj, string ok, string fail) { }

    public static void loadConversionData(string obj, string ok, string fail)
    { conversionObject = obj; conversionOk = ok; }

    public static void trackAppLaunch()
    {
        if (conversionObject != null) GameObject.Find(conversionObject)?.SendMessage(conversionOk, conversionData);
    }
}
