// Stands in for AutoUpdater.NET (AutoUpdaterDotNET.AutoUpdater): keeps the settings and the appcast URL, contacts nothing.
namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        public static bool CanIgnoreVersion;
        public static bool CanRemindLater;
        public static string AppCastURL;

        /// <summary>
        /// The real updater downloads the appcast and offers a newer version; here the URL is only
        /// kept, so no update is ever found.
        /// </summary>
        public static void Start(string appCast)
        {
            AppCastURL = appCast;
        }
    }
}
