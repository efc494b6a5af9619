using System;
using System.Windows;

using QBProActiveView.AlertsEngine;
using QBProActiveView.DashBoard.Model;
using Microsoft.Win32;

namespace QBProActiveView.AlertTemplates
{
    internal class IDPAlertConfigReader : CommonAlertConfigReader
    {
        public IDPAlertConfigReader(QBProactiveAlert currAlert, AlertTemplateItem alertItem)
            : base(currAlert, alertItem)
        {
            IDPAlertConfigReader.GetOnlineBackupError(currAlert, alertItem);
        }

        public static string GetOnlineBackupError()
        {
            return IDPAlertConfigReader.GetOnlineBackupError(new QBProactiveAlert(), new AlertTemplateItem());
        }

        private static string GetOnlineBackupError(QBProactiveAlert currAlert, AlertTemplateItem alertItem)
        {
            string callSite = string.Empty;
            if (currAlert == null || alertItem == null)
            {
                return callSite;
            }

            BackupState backupState = (BackupState)FEATURESBRIDGE.GetBackupState();
            if (FEATURESBRIDGE.IsIDPEnabled() || (backupState == BackupState.BUS_IDP_SubExpired_30Days || backupState == BackupState.BUS_IDP_SubExpired_TooLong))
            {
                alertItem.Action = currAlert.OLBUOpenAction;
                alertItem.ActionButtonText = currAlert.OLBUOpenActionButtonText;
                alertItem.Header = currAlert.Header;
                alertItem.Body = currAlert.Body;
                switch (backupState)
                {
                    case BackupState.BUS_IDP_Failed:
                    case BackupState.BUS_IDP_FailedQBW:
                    case BackupState.BUS_IDP_RetriesFailed:
                        {
                            callSite = "Last online backup failed";
                            alertItem.Header = currAlert.BackupFailedHeader;
                            alertItem.Body = currAlert.BackupFailedBody;
                            break;
                        }
                    case BackupState.BUS_IDP_Failed_Retrying:
                        {
                            callSite = "Backup failed, retrying";
                            alertItem.Header = currAlert.BackupRetryHeader;
                            alertItem.Body = currAlert.BackupRetryBody;
                            break;
                        }
                    case BackupState.BUS_IDP_PartialSuccess:
                        {
                            callSite = "Online backup had errors";
                            alertItem.Header = currAlert.BackupErrorHeader;
                            alertItem.Body = currAlert.BackupErrorBody;
                            break;
                        }
                    case BackupState.BUS_IDP_BackupOld:
                    case BackupState.BUS_IDP_Cancelled_BackupOld:
                        {
                            DateTime backupTime = IDPAlertConfigReader.ReadOLBUBackupTimeRegSetting(backupState == BackupState.BUS_IDP_Cancelled_BackupOld);
                            if (!DateTime.MinValue.Equals(backupTime))
                            {
                                int num = (DateTime.Today.Date - backupTime.Date).Days;
                                if ((DateTime.Today.Date - backupTime.Date).Hours > 12)
                                {
                                    num++;
                                }
                                if (num != 1)
                                {
                                    callSite = string.Format("Last backup {0} days old", num);
                                    alertItem.Header = string.Format(currAlert.BackupDaysOldHeader, num);
                                    alertItem.Body = string.Format(currAlert.BackupDaysOldBody, num);
                                }
                                else
                                {
                                    callSite = string.Format("Last backup a day old", new object[0]);
                                    alertItem.Header = currAlert.BackupOneDayOldHeader;
                                    alertItem.Body = currAlert.BackupOneDayOldBody;
                                }
                            }
                            else
                            {
                                callSite = "Last online backup too old";
                                alertItem.Header = currAlert.BackupTooOldHeader;
                                alertItem.Body = currAlert.BackupTooOldBody;
                            }
                            break;
                        }
                    case BackupState.BUS_IDP_TokensExpired:
                        {
                            callSite = "Backup re-login required";
                            alertItem.Header = currAlert.BackupReLoginHeader;
                            alertItem.Body = currAlert.BackupReLoginBody;
                            alertItem.Action = currAlert.OLBULoginAction;
                            alertItem.ActionButtonText = currAlert.OLBULoginActionButtonText;
                            break;
                        }
                    case BackupState.BUS_IDP_SubExpired_30Days:
                        {
                            callSite = "Online backup expired";
                            alertItem.Header = currAlert.BackupExpiredHeader;
                            alertItem.Body = currAlert.BackupExpiredBody;
                            alertItem.Action = currAlert.OLBUSetupAction;
                            alertItem.ActionButtonText = currAlert.OLBUSetupActionButtonText;

                            break;
                        }
                }
            }
            return callSite;
        }

        private static DateTime ReadOLBUBackupTimeRegSetting(bool successfulTimeOnly)
        {
            DateTime dateTime = DateTime.MinValue;
            RegistryKey registryKey = null;
            try
            {
                registryKey = Registry.CurrentUser.OpenSubKey("Software\\Intuit\\IntuitDataProtect");
                string str = (string)registryKey.GetValue("LastSuccessfulBackupTime");
                if (!successfulTimeOnly && string.IsNullOrEmpty(str))
                {
                    str = (string)registryKey.GetValue("LastBackupTime");
                }
                if (!string.IsNullOrEmpty(str))
                {
                    dateTime = DateTime.Parse(str);
                }
            }
            catch (Exception e)
            {
                ManagedCommon.Utils.Tracing.TraceMessage.Error("Error in ReadOLBUBackupTimeRegSetting Method:" + e);
            }
            if (registryKey != null)
            {
                registryKey.Close();
            }

            return dateTime;
        }
    }
}
