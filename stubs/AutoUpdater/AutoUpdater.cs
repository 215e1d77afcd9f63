// Stands in for AutoUpdater.NET (AutoUpdaterDotNET.AutoUpdater): keeps the settings, contacts nothing.
namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        public static bool CanIgnoreVersion;
        public static bool CanRemindLater;

        /// <summary>
        /// The real updater downloads the appcast and offers a newer version; here nothing is
        /// fetched, so no update is ever found.
        /// </summary>
        public static void Start(string appCast)
        {
        }
    }
}
