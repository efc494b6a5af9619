/*
 * Defines the string keys that name each maintenance alert, and an interface for a component that
 * reloads alert configuration and returns the resulting QBProactive object.
 */
using ManagedCommon.Utils.Tracing;
using QBProActiveView.AlertTemplates;

namespace QBProActiveView.AlertTemplates
{
    /// <summary>
    /// These are compile-time constants, so their values are copied into any assembly that uses
    /// them, and changing one means rebuilding those callers.
    /// </summary>
    static class AlertIDs
    {
        public const string kstrQBMemoryUsageAlert = "qb_memory_usage";
        public const string kstrQBRecommendedMemoryAlert = "qb_recommended_memory";
        public const string kstrLowInstallDiskSpaceAlert = "low_install_disk_space";
        public const string kstrQBSyncAlert = "qb_sync_status";
        public const string kstrQBIDPAlert = "qb_olb_backup_status";
        public const string kstrQBConflictResolution = "qb_conflict_resolution";
        public const string kstrQBCriticalFixUpdate = "qb_critical_fixes_update_needed";
        public const string kstrQBTLSCompliance = "qb_tls_compliance";
    }

    public interface IAlertReader
    {
        void RefreshConfiguration();
        QBProactive GetProActiveConfiguration();
    }
}
