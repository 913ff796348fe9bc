using System;
using System.Collections;
using Newtonsoft.Json.Linq;
using UnityEngine;

public delegate void CallBackResponse(bool isDone, WWW response, IDictionary json);

/// <summary>
/// Calls the game's web API. Its base address is the "api" setting of phang.txt. Answers are JSON
/// objects with "status" ("1" is success) and "data"; objects arrive as Hashtable and arrays as
/// ArrayList.
/// </summary>
public class ServerWeb : Singleton<ServerWeb>
{
    public const string STATUS = "status";
    public const string DATA = "data";

    public const string URL_GET_TAIXIU_DAILYTOP = "taixiu/dailytop";
    public const string URL_GET_SLOT_TOP = "slot/top";
    public const string URL_GET_GAME_JAR = "game/jar";

    /// <summary>
    /// Posts the fields of each Hashtable in args, with the session's user name and access token,
    /// and hands the answer to callback: isDone is false when the request fails or the answer is
    /// not a JSON object. loading, when given, is shown while the request runs.
    /// </summary>
    public static void HttpSimpleAuthentication(string url, GameObject loading, CallBackResponse callback, params object[] args)
    {
        WWWForm form = new WWWForm();
        UserInfo user = Singleton<GameManager>.Instance.userInfo;
        if (user != null)
        {
            form.AddField("username", user.username ?? string.Empty);
            form.AddField("access_token", user.accessToken ?? string.Empty);
        }
        foreach (object arg in args)
        {
            Hashtable fields = arg as Hashtable;
            if (fields != null)
            {
                foreach (DictionaryEntry field in fields)
                {
                    form.AddField(field.Key.ToString(), field.Value == null ? string.Empty : field.Value.ToString());
                }
            }
        }
        Instance.StartCoroutine(Request(new WWW(Singleton<GameManager>.Instance.stt.api + url, form), loading, (WWW www) =>
        {
            Hashtable json = null;
            if (string.IsNullOrEmpty(www.error))
            {
                try
                {
                    json = ToHashtable(JToken.Parse(www.text)) as Hashtable;
                }
                catch (Newtonsoft.Json.JsonException)
                {
                }
            }
            callback(json != null, www, json);
        }));
    }

    public static void GetImageFromUrl(string url, GameObject loading, Action<Texture> callback)
    {
        Instance.StartCoroutine(Request(new WWW(url), loading, (WWW www) =>
        {
            if (string.IsNullOrEmpty(www.error))
            {
                callback(www.texture);
            }
        }));
    }

    private static IEnumerator Request(WWW www, GameObject loading, Action<WWW> done)
    {
        if (loading != null)
        {
            loading.SetActive(true);
        }
        yield return www;
        if (loading != null)
        {
            loading.SetActive(false);
        }
        done(www);
    }

    private static object ToHashtable(JToken token)
    {
        if (token is JObject)
        {
            Hashtable table = new Hashtable();
            foreach (JProperty property in ((JObject)token).Properties())
            {
                table[property.Name] = ToHashtable(property.Value);
            }
            return table;
        }
        if (token is JArray)
        {
            ArrayList list = new ArrayList();
            foreach (JToken item in (JArray)token)
            {
                list.Add(ToHashtable(item));
            }
            return list;
        }
        return ((JValue)token).Value;
    }
}
