/*
 * Pins down per-alert rules that AlertReaderFactory.AssignAlertItem applies while filling an
 * AlertTemplateItem. The recommended-memory type follows the user mode, and the conflict body
 * embeds the dashboard's last sync time. Link and button visibility follows whether their text is
 * set. The backup alert's header, button and action follow the backup environment variables and
 * the registry times. Each test changes process-wide state (a static flag, the dashboard
 * singleton, environment variables, registry values) and puts it back in finally or Dispose.
 */
using System;
using Microsoft.Win32;
using QBProActiveView.AlertsEngine;
using QBProActiveView.AlertTemplates;
using QBProActiveView.DashBoard.Model;
using Xunit;

namespace QBProActiveView.Tests
{
    /// <summary>
    /// The "QuickBooks" collection is shared with the other test classes, so xUnit runs them one at
    /// a time. This matters because they all change the same environment variables, singletons and
    /// static flags.
    /// </summary>
    [Collection("QuickBooks")]
    public class AlertItemRulesTests
    {
        private const string BackupKeyPath = "Software\\Intuit\\IntuitDataProtect";

        /// <summary>
        /// A fresh blank item is filled for the given ID, so each assertion sees only what the
        /// factory's rules produce for that call.
        /// </summary>
        private static AlertTemplateItem Assign(string alertID)
        {
            AlertTemplateItem alertItem = new AlertTemplateItem();
            AlertReaderFactory.AssignAlertItem(alertID, alertItem);
            return alertItem;
        }

        [Fact]
        public void RecommendedMemoryTypeFollowsTheUserMode()
        {
            Assert.Equal("NonCritical", Assign("qb_recommended_memory").Type);
            // The static flag is read while the item is assigned. It is reset in finally so that a
            // failing assertion cannot leave later tests in multi-user mode.
            AlertsGenerator.IsMultiUserMode = true;
            try
            {
                Assert.Equal("Critical", Assign("qb_recommended_memory").Type);
                // The mixed-case ID gives the same type as the lower-case one, so the ID is
                // matched without regard to case.
                Assert.Equal("Critical", Assign("QB_Recommended_Memory").Type);
            }
            finally
            {
                AlertsGenerator.IsMultiUserMode = false;
            }
        }

        [Fact]
        public void ConflictBodyCarriesTheLastSyncTime()
        {
            DashboardModel dashboardModel = DashboardModel.GetDashboardModel();
            string previous = dashboardModel.LastSyncStartTimeStamp;
            // The singleton's timestamp is spliced into the body verbatim after "last sync ". It
            // is restored afterwards because the singleton outlives this test.
            dashboardModel.LastSyncStartTimeStamp = "on 12/01/2026 at 9:30 AM";
            try
            {
                Assert.Equal("Sync-related issues were detected during the last sync on 12/01/2026 at 9:30 AM. Click Troubleshoot to see and resolve the issues.",
                    Assign("qb_conflict_resolution").Body);
            }
            finally
            {
                dashboardModel.LastSyncStartTimeStamp = previous;
            }
        }

        [Fact]
        public void CommonItemShowsOnlyTheLinksAndButtonsThatHaveText()
        {
            AlertTemplateItem withTexts = new AlertTemplateItem();
            // CommonAlertConfigReader fills the item in its constructor, and the reader object
            // itself is then discarded.
            new CommonAlertConfigReader(new QBProactiveAlert { AdditionalContentLinkText = "More", IgnoreBtnText = "Ignore", RemindLaterBtnText = "Later" }, withTexts);
            AlertTemplateItem withoutTexts = new AlertTemplateItem();
            new CommonAlertConfigReader(new QBProactiveAlert(), withoutTexts);

            Assert.Equal(new[] { "Visible", "Visible", "Visible" },
                new[] { withTexts.AdditionalContentLinkTextVisibility, withTexts.IgnoreButtonVisibility, withTexts.RemindLaterButtonVisibility });
            Assert.Equal(new[] { "Hidden", "Hidden", "Hidden" },
                new[] { withoutTexts.AdditionalContentLinkTextVisibility, withoutTexts.IgnoreButtonVisibility, withoutTexts.RemindLaterButtonVisibility });
        }

        /// <summary>
        /// Each row pairs the IDP flag and backup state with the header, button text and qbw:
        /// action the backup alert should carry. Every row also expects GetOnlineBackupError to
        /// return non-empty text.
        /// </summary>
        [Theory]
        [InlineData("1", "14", "Last attempted online backup failed.", "Open Online Backup", "qbw:olbu_openolbu")]
        [InlineData("1", "13", "Last online backup failed, automatically retrying.", "Open Online Backup", "qbw:olbu_openolbu")]
        [InlineData("1", "12", "Last attempted online backup had errors.", "Open Online Backup", "qbw:olbu_openolbu")]
        [InlineData("1", "17", "Backup credentials expired. Re-login required.", "Login to Online Backup", "qbw:olbu_login")]
        [InlineData("0", "18", "Online backup subscription expired.", "Setup Online Backup", "qbw:olbu_setup")]
        public void BackupAlertFollowsTheBackupState(string idpEnabled, string backupState, string header, string actionButtonText, string action)
        {
            using (new QuickBooksSide().Set("QB_IDP_ENABLED", idpEnabled).Set("QB_BACKUP_STATE", backupState))
            {
                AlertTemplateItem alertItem = Assign("qb_olb_backup_status");
                Assert.Equal(header, alertItem.Header);
                Assert.Equal(actionButtonText, alertItem.ActionButtonText);
                Assert.Equal(action, alertItem.Action);
                Assert.NotEmpty(DashboardModel.GetDashboardModel().GetOnlineBackupError());
            }
        }

        [Fact]
        public void OldBackupAlertTellsTheAgeOfTheLastSuccessfulBackup()
        {
            using (new QuickBooksSide().Set("QB_IDP_ENABLED", "1").Set("QB_BACKUP_STATE", "6"))
            {
                // This opens or creates the current user's backup key. Both existing values are
                // saved first so the test can delete and rewrite them, then restore them.
                RegistryKey backupKey = Registry.CurrentUser.CreateSubKey(BackupKeyPath);
                object previousSuccessful = backupKey.GetValue("LastSuccessfulBackupTime");
                object previousAttempt = backupKey.GetValue("LastBackupTime");
                try
                {
                    backupKey.DeleteValue("LastSuccessfulBackupTime", false);
                    backupKey.DeleteValue("LastBackupTime", false);
                    // With neither backup time recorded, state 6 gives the "over 72 hours" header.
                    Assert.Equal("Last online backup over 72 hours old.", Assign("qb_olb_backup_status").Header);

                    backupKey.SetValue("LastSuccessfulBackupTime", DateTime.Today.AddDays(-1).ToString());
                    // A successful backup dated yesterday gives the singular "a day" wording. Four
                    // days back gives "4 days", and that count also appears in the body.
                    Assert.Equal("Last backup a day old.", Assign("qb_olb_backup_status").Header);

                    backupKey.SetValue("LastSuccessfulBackupTime", DateTime.Today.AddDays(-4).ToString());
                    AlertTemplateItem alertItem = Assign("qb_olb_backup_status");
                    Assert.Equal("Last backup 4 days old.", alertItem.Header);
                    Assert.Equal("Your last successful online backup is 4 days old. We recommend you backup your data soon to protect your latest changes.", alertItem.Body);
                }
                finally
                {
                    Restore(backupKey, "LastSuccessfulBackupTime", previousSuccessful);
                    Restore(backupKey, "LastBackupTime", previousAttempt);
                    backupKey.Close();
                }
            }
        }

        [Fact]
        public void NoBackupErrorWhenIdpIsDisabledAndTheStateIsOk()
        {
            using (new QuickBooksSide().Set("QB_IDP_ENABLED", "0").Set("QB_BACKUP_STATE", "0"))
            {
                // With IDP disabled and state 0, the error text is exactly empty, unlike every row
                // of the theory above.
                Assert.Equal(string.Empty, DashboardModel.GetDashboardModel().GetOnlineBackupError());
            }
        }

        /// <summary>
        /// A null saved value means the value did not exist before, so it is deleted rather than
        /// written back. Passing false to DeleteValue keeps it from throwing when the value is
        /// already absent.
        /// </summary>
        private static void Restore(RegistryKey key, string name, object value)
        {
            if (value == null)
            {
                key.DeleteValue(name, false);
            }
            else
            {
                key.SetValue(name, value);
            }
        }
    }
}
