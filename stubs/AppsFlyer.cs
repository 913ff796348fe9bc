// Stand-in for the AppsFlyer SDK: records the setup and answers the named object by message with host-set conversion data. Not the project's code.
using UnityEngine;

public class AppsFlyer
{
    public static string conversionData = "{}";
    public static string devKey, appId;
    public static string validateObject, validateOk, validateFail;
    public static string conversionObject, conversionOk, conversionFail;
    public static int launches;

    public static void setAppsFlyerKey(string key) { devKey = key; }
    public static void setAppID(string id) { appId = id; }

    public static void createValidateInAppListener(string obj, string ok, string fail)
    { validateObject = obj; validateOk = ok; validateFail = fail; }

    public static void loadConversionData(string obj, string ok, string fail)
    { conversionObject = obj; conversionOk = ok; conversionFail = fail; }

    public static void trackAppLaunch()
    {
        launches++;
        if (conversionObject != null) GameObject.Find(conversionObject)?.SendMessage(conversionOk, conversionData);
    }
}
