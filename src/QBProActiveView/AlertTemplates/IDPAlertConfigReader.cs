/*
 * Picks the online-backup alert text for the current backup state and writes it into an alert
 * item. The constructor lets the shared base reader fill the item first. GetOnlineBackupError then
 * replaces action, button text, header and body with fields of the alert chosen by the state
 * FEATURESBRIDGE reports, and returns a short status phrase. The public parameterless overload
 * runs the same choice on throwaway objects just to get that phrase. For the backup-age states,
 * the last backup time is read from the current user's registry.
 */
using System;
using System.Windows;

using QBProActiveView.AlertsEngine;
using QBProActiveView.DashBoard.Model;
using Microsoft.Win32;

namespace QBProActiveView.AlertTemplates
{
    internal class IDPAlertConfigReader : CommonAlertConfigReader
    {
        /// <summary>
        /// Runs after the base constructor, so every value chosen by the helper replaces what the
        /// base reader set on alertItem.
        /// </summary>
        public IDPAlertConfigReader(QBProactiveAlert currAlert, AlertTemplateItem alertItem)
            : base(currAlert, alertItem)
        {
            GetOnlineBackupError(currAlert, alertItem);
        }

        /// <summary>
        /// Returns only the status phrase. Fresh non-null objects get past the null guard, and the
        /// filled-in item is then thrown away. An empty string means the state matched no listed
        /// case or the feature check failed.
        /// </summary>
        public static string GetOnlineBackupError()
        {
            return GetOnlineBackupError(new QBProactiveAlert(), new AlertTemplateItem());
        }

        private static string GetOnlineBackupError(QBProactiveAlert currAlert, AlertTemplateItem alertItem)
        {
            string backupError = string.Empty;
            // Null inputs give an empty phrase and leave alertItem untouched.
            if (currAlert == null || alertItem == null)
            {
                return backupError;
            }

            BackupState backupState = (BackupState)FEATURESBRIDGE.GetBackupState();
            // The item is changed only when the IDP feature is on or the subscription has expired;
            // the two expired states pass even with the feature off. The open action and base
            // header and body set here are defaults that the cases below override.
            if (FEATURESBRIDGE.IsIDPEnabled() || (backupState == BackupState.BUS_IDP_SubExpired_30Days || backupState == BackupState.BUS_IDP_SubExpired_TooLong))
            {
                alertItem.Action = currAlert.OLBUOpenAction;
                alertItem.ActionButtonText = currAlert.OLBUOpenActionButtonText;
                alertItem.Header = currAlert.Header;
                alertItem.Body = currAlert.Body;
                // States not listed here, including BUS_IDP_SubExpired_TooLong, keep those
                // defaults and return an empty phrase.
                switch (backupState)
                {
                    case BackupState.BUS_IDP_Failed:
                    case BackupState.BUS_IDP_FailedQBW:
                    case BackupState.BUS_IDP_RetriesFailed:
                        {
                            backupError = "Last online backup failed";
                            alertItem.Header = currAlert.BackupFailedHeader;
                            alertItem.Body = currAlert.BackupFailedBody;
                            break;
                        }
                    case BackupState.BUS_IDP_Failed_Retrying:
                        {
                            backupError = "Backup failed, retrying";
                            alertItem.Header = currAlert.BackupRetryHeader;
                            alertItem.Body = currAlert.BackupRetryBody;
                            break;
                        }
                    case BackupState.BUS_IDP_PartialSuccess:
                        {
                            backupError = "Online backup had errors";
                            alertItem.Header = currAlert.BackupErrorHeader;
                            alertItem.Body = currAlert.BackupErrorBody;
                            break;
                        }
                    case BackupState.BUS_IDP_BackupOld:
                    case BackupState.BUS_IDP_Cancelled_BackupOld:
                        {
                            // The cancelled variant asks only for the last successful backup time;
                            // the plain old-backup state may fall back to the last attempted
                            // backup time.
                            DateTime backupTime = ReadOLBUBackupTimeRegSetting(backupState == BackupState.BUS_IDP_Cancelled_BackupOld);
                            // MinValue means no usable time was found in the registry, which leads
                            // to the "too old" text instead of a day count.
                            if (!DateTime.MinValue.Equals(backupTime))
                            {
                                // Whole days between the two calendar dates. For example, a backup
                                // dated three days before today gives 3, and that 3 replaces {0}
                                // in the header and body format strings.
                                int daysOld = (DateTime.Today.Date - backupTime.Date).Days;
                                if ((DateTime.Today.Date - backupTime.Date).Hours > 12)
                                {
                                    daysOld++;
                                }
                                // Only exactly 1 uses the singular text; 0 (a backup made today)
                                // and every larger value use the numbered format.
                                if (daysOld != 1)
                                {
                                    backupError = string.Format("Last backup {0} days old", daysOld);
                                    alertItem.Header = string.Format(currAlert.BackupDaysOldHeader, daysOld);
                                    alertItem.Body = string.Format(currAlert.BackupDaysOldBody, daysOld);
                                }
                                else
                                {
                                    backupError = "Last backup a day old";
                                    alertItem.Header = currAlert.BackupOneDayOldHeader;
                                    alertItem.Body = currAlert.BackupOneDayOldBody;
                                }
                            }
                            else
                            {
                                backupError = "Last online backup too old";
                                alertItem.Header = currAlert.BackupTooOldHeader;
                                alertItem.Body = currAlert.BackupTooOldBody;
                            }
                            break;
                        }
                    // Besides the text, this state swaps the button to the login action and its
                    // label.
                    case BackupState.BUS_IDP_TokensExpired:
                        {
                            backupError = "Backup re-login required";
                            alertItem.Header = currAlert.BackupReLoginHeader;
                            alertItem.Body = currAlert.BackupReLoginBody;
                            alertItem.Action = currAlert.OLBULoginAction;
                            alertItem.ActionButtonText = currAlert.OLBULoginActionButtonText;
                            break;
                        }
                    // An expiry within the 30-day window swaps the button to the setup action and
                    // its label.
                    case BackupState.BUS_IDP_SubExpired_30Days:
                        {
                            backupError = "Online backup expired";
                            alertItem.Header = currAlert.BackupExpiredHeader;
                            alertItem.Body = currAlert.BackupExpiredBody;
                            alertItem.Action = currAlert.OLBUSetupAction;
                            alertItem.ActionButtonText = currAlert.OLBUSetupActionButtonText;

                            break;
                        }
                }
            }
            return backupError;
        }

        /// <summary>
        /// Returns DateTime.MinValue when nothing could be read. With successfulTimeOnly false, an
        /// empty or missing LastSuccessfulBackupTime falls back to LastBackupTime.
        /// </summary>
        private static DateTime ReadOLBUBackupTimeRegSetting(bool successfulTimeOnly)
        {
            DateTime dateTime = DateTime.MinValue;
            RegistryKey registryKey = null;
            try
            {
                // If the subkey is missing, OpenSubKey returns null and the next call throws. A
                // text that DateTime.Parse (current culture) cannot read also throws. Either way
                // the catch logs it and MinValue is returned.
                registryKey = Registry.CurrentUser.OpenSubKey("Software\\Intuit\\IntuitDataProtect");
                string backupTimeText = (string)registryKey.GetValue("LastSuccessfulBackupTime");
                if (!successfulTimeOnly && string.IsNullOrEmpty(backupTimeText))
                {
                    backupTimeText = (string)registryKey.GetValue("LastBackupTime");
                }
                if (!string.IsNullOrEmpty(backupTimeText))
                {
                    dateTime = DateTime.Parse(backupTimeText);
                }
            }
            catch (Exception e)
            {
                ManagedCommon.Utils.Tracing.TraceMessage.Error("Error in ReadOLBUBackupTimeRegSetting Method:" + e);
            }
            // Closing happens after the try/catch, so an opened key is released whether the read
            // succeeded or failed.
            if (registryKey != null)
            {
                registryKey.Close();
            }

            return dateTime;
        }
    }
}
