/// <summary>
/// Keys shared with the SmartFox events and the PlayerPrefs cache.
/// </summary>
public class Fields
{
    public class SFSItem
    {
        public const string ROOM = "room";
        public const string USER = "user";
    }

    public class Cache
    {
        public const string IAP_CHECK_LIST = "IAP_CHECK_LIST";
        public const string SAVE_LOGIN_TYPE = "SAVE_LOGIN_TYPE";
    }
}
