// Stand-in for the Facebook Unity SDK (only what the game calls): no network, the host sets the login state. Not the project's code.
namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; set; }
        public static void Init() { IsInitialized = true; }
        public static void LogOut() { IsLoggedIn = false; }
    }
}
