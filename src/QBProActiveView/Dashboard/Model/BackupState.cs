/*
 * Lists backup status codes with explicit integer values: an unknown state, online IDP backup
 * states, local backup states, and further IDP outcomes.
 */
using ManagedCommon.Utils.Tracing;
using Microsoft.Win32;
using QBProActiveView.AlertsEngine;

namespace QBProActiveView.DashBoard.Model
{
    public enum BackupState
    {
        /// <summary>
        /// -1 sits outside the non-negative range that every other code uses.
        /// </summary>
        BUS_Unknown = -1,

        BUS_IDP_OK = 0,
        BUS_IDP_NoBackup = 1,
        BUS_IDP_Failed = 2,
        BUS_IDP_BackupOtherUser = 3,
        BUS_IDP_FileNotInBackupList = 4,
        BUS_IDP_BackupInProgress = 5,
        BUS_IDP_BackupOld = 6,
        BUS_IDP_EntitledNotActive = 7,

        BUS_LocalBU_None = 8,
        BUS_LocalBU_OK = 9,
        BUS_LocalBU_Old = 10,

        BUS_IDP_FailedQBW = 11,
        BUS_IDP_PartialSuccess = 12,
        BUS_IDP_Failed_Retrying = 13,
        BUS_IDP_RetriesFailed = 14,
        BUS_IDP_Cancelled_BackupNew = 15,
        BUS_IDP_Cancelled_BackupOld = 16,
        BUS_IDP_TokensExpired = 17,
        BUS_IDP_SubExpired_30Days = 18,
        BUS_IDP_SubExpired_TooLong = 19,

        /// <summary>
        /// An alias, not a new value: it equals 10, like BUS_LocalBU_Old, so ToString may return
        /// either name.
        /// </summary>
        BUS_Default = BUS_LocalBU_Old
    }
}
