// Stand-in for the Facebook Unity SDK (only what the game calls): no network, the host sets the login state. Not the project's code.
namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsLoggedIn { get; set; }
        public static void Init() { }
        public static void LogOut() { IsLoggedIn = false; }
    }
}
