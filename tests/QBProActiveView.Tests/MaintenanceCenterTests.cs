/*
 * Checks how the DashboardModel singleton fills the Maintenance Center's urgent and important
 * lists. Critical alerts go to urgent and the rest to important, each ID only once. A backup error
 * read from the environment adds the backup alert. Conflict-tool text set on the model adds the
 * conflict alert, first in urgent, at the next refresh. Removing an alert takes it out of its list
 * and out of the total.
 */
using System.Collections.Generic;
using System.Linq;
using QBProActiveView.AlertTemplates;
using QBProActiveView.DashBoard.Model;
using Xunit;

namespace QBProActiveView.Tests
{
    [Collection("QuickBooks")]
    public class MaintenanceCenterTests
    {
        /// <summary>
        /// Every test works on the same singleton, so each one begins with a refresh that replaces
        /// whatever earlier tests left behind.
        /// </summary>
        private readonly DashboardModel _dashboardModel = DashboardModel.GetDashboardModel();

        [Fact]
        public void CriticalAlertsAreUrgentAndTheOthersImportantEachOnce()
        {
            _dashboardModel.RefreshAlertListBeforeDisplaying(new List<string> { "qb_memory_usage", "qb_recommended_memory", "qb_sync_status", "qb_memory_usage" });

            Assert.Equal(new[] { "qb_memory_usage", "qb_sync_status" }, _dashboardModel.UrgentAlertsCollection.Select(i => i.ID));
            Assert.Equal(new[] { "qb_recommended_memory" }, _dashboardModel.ImportantAlertsCollection.Select(i => i.ID));
            // The total counts three because the repeated memory ID is not added twice.
            Assert.Equal(3, _dashboardModel.TotalAlertsCollection.Count);
        }

        [Fact]
        public void BackupErrorAddsTheBackupAlert()
        {
            using (new QuickBooksSide().Set("QB_IDP_ENABLED", "1").Set("QB_BACKUP_STATE", "2"))
            {
                // The refresh must run inside the using block, because the backup state is read
                // during the refresh. The alert stays in the list after the variables are
                // restored.
                _dashboardModel.RefreshAlertListBeforeDisplaying(new List<string> { "qb_memory_usage" });
            }

            AlertTemplateItem backupAlert = _dashboardModel.UrgentAlertsCollection.Single(i => i.ID == "qb_olb_backup_status");
            Assert.Equal("Last attempted online backup failed.", backupAlert.Header);
        }

        [Fact]
        public void ConflictTextBringsTheConflictAlertBackAtTheNextRefresh()
        {
            // Empty strings are written back in finally so that the conflict alert stays off for
            // any later test.
            _dashboardModel.SetConflictResolutionToolInfo("Sync conflicts", "qbw:open_conflict_res_tool", "Resolve conflicts", 0, 0);
            try
            {
                _dashboardModel.RefreshAlertsListAfterQbProactiveProcess(new List<string> { "qb_memory_usage" });
                Assert.Equal(new[] { "qb_conflict_resolution", "qb_memory_usage" }, _dashboardModel.UrgentAlertsCollection.Select(i => i.ID));
            }
            finally
            {
                _dashboardModel.SetConflictResolutionToolInfo(string.Empty, string.Empty, string.Empty, 0, 0);
            }

            // With the conflict text cleared, the next refresh leaves only the memory alert.
            _dashboardModel.RefreshAlertsListAfterQbProactiveProcess(new List<string> { "qb_memory_usage" });
            Assert.Equal(new[] { "qb_memory_usage" }, _dashboardModel.TotalAlertsCollection.Select(i => i.ID));
        }

        [Fact]
        public void RemovedAlertLeavesTheMaintenanceCenter()
        {
            _dashboardModel.RefreshAlertsListAfterQbProactiveProcess(new List<string> { "qb_memory_usage", "qb_recommended_memory" });

            // One alert is urgent and the other important, so removing the first of each list
            // empties both lists and the total.
            _dashboardModel.RemoveAlertFromMaintenanceCenterAndNotifyListeners(_dashboardModel.UrgentAlertsCollection[0]);
            _dashboardModel.RemoveAlertFromMaintenanceCenterAndNotifyListeners(_dashboardModel.ImportantAlertsCollection[0]);

            Assert.Empty(_dashboardModel.UrgentAlertsCollection);
            Assert.Empty(_dashboardModel.ImportantAlertsCollection);
            Assert.Empty(_dashboardModel.TotalAlertsCollection);
        }
    }
}
