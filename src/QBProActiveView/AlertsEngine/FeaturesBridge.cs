/*
 * Declares P/Invoke entry points into the native FeaturesBridge.DLL. Managed alert code uses them
 * to query the active SKU, the alert configuration path, the company file name, the backup state
 * and whether IDP is enabled, and to report alert events and maintenance alert counts back to
 * native code.
 */
namespace QBProActiveView.AlertsEngine
{
    internal class FEATURESBRIDGE
    {
        /// <summary>
        /// No CharSet or calling convention is given, so strings use the default ANSI marshalling.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("FeaturesBridge.DLL")]
        public static extern string GetActiveSku();

        [System.Runtime.InteropServices.DllImport("FeaturesBridge.DLL")]
        public static extern string GetAlertConfigPath();

        [System.Runtime.InteropServices.DllImport("FeaturesBridge.DLL")]
        public static extern string GetCompanyFileName();

        [System.Runtime.InteropServices.DllImport("FeaturesBridge.DLL")]
        public static extern bool IsIDPEnabled();

        [System.Runtime.InteropServices.DllImport("FeaturesBridge.DLL")]
        public static extern int GetBackupState();

        [System.Runtime.InteropServices.DllImport("FeaturesBridge.DLL")]
        public static extern void LogQbProActive_TrackEvent(string alertEventName);

        /// <summary>
        /// With no MarshalAs attribute, the bool is passed as a 4-byte Win32 BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("FeaturesBridge.DLL")]
        public static extern void NotifyMaintenanceAlertsChanged(int alertsCount, bool isThereAnyUrgentAlert);
    }
}
