/*
 * Exercises AlertsViewModel over an AlertsModel built from alert IDs. Actions and content links
 * reach QuickBooks through ProxyToQb, and its calls are read back from captured console output. A
 * qbw: value runs as a command; any other value opens in QuickBooks' browser. Ignore and
 * remind-later raise events carrying the alert ID, and ignore also drops the alert from
 * ActiveAlertsModel. None of the four commands does anything when its parameter is not an
 * AlertTemplateItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QBProActiveView.Alerts.Model;
using QBProActiveView.Alerts.ViewModel;
using QBProActiveView.AlertTemplates;
using Xunit;

namespace QBProActiveView.Tests
{
    [Collection("QuickBooks")]
    public class AlertsPopupTests
    {
        [Fact]
        public void PopupShowsConfiguredHeadersAndHandsQbwActionToQuickBooks()
        {
            AlertsViewModel viewModel = new AlertsViewModel(new AlertsModel(new List<string> { "qb_memory_usage", "low_install_disk_space" }));

            // Both IDs land in the urgent list in the order they were given, each carrying its
            // configured header.
            Assert.Equal("Want QuickBooks to work faster? Try restarting.", viewModel.AlertsModel.UrgentAlertsCollection[0].Header);
            Assert.Equal("Want QuickBooks to work faster? Free some hard drive space.", viewModel.AlertsModel.UrgentAlertsCollection[1].Header);

            string output = QuickBooksSide.CaptureOutput(() => viewModel.DoAlertActionCommand.Execute(viewModel.AlertsModel.UrgentAlertsCollection[0]));
            // The memory alert's action is a qbw: value, so it goes to ExecQBCommand.
            Assert.Contains("ExecQBCommand(qbw:qb_memory_usage)", output);
        }

        [Fact]
        public void UrlActionsAndContentLinksOpenInQuickBooksBrowser()
        {
            AlertsViewModel viewModel = new AlertsViewModel(new AlertsModel(new List<string> { "qb_recommended_memory" }));
            AlertTemplateItem alertItem = viewModel.AlertsModel.UrgentAlertsCollection[0];

            string actionOutput = QuickBooksSide.CaptureOutput(() => viewModel.DoAlertActionCommand.Execute(alertItem));
            Assert.Contains("LaunchQBBrowser(https://help.vendor.example/Support/Articles/HOW20420)", actionOutput);
            // An action that is not qbw: only opens the browser and never also runs a command.
            Assert.DoesNotContain("ExecQBCommand", actionOutput);

            // The content link is routed by its own value, separately from the alert's action. A
            // URL goes to the browser and a qbw: value goes to ExecQBCommand.
            alertItem.AdditionalContentLink = "https://help.vendor.example/more";
            Assert.Contains("LaunchQBBrowser(https://help.vendor.example/more)",
                QuickBooksSide.CaptureOutput(() => viewModel.DoOpenAddContentLinkCommand.Execute(alertItem)));
            alertItem.AdditionalContentLink = "qbw:more";
            Assert.Contains("ExecQBCommand(qbw:more)",
                QuickBooksSide.CaptureOutput(() => viewModel.DoOpenAddContentLinkCommand.Execute(alertItem)));
        }

        [Fact]
        public void IgnoreDismissesTheAlertFromQuickBooksAlertList()
        {
            List<string> alertIDs = new List<string> { "qb_memory_usage", "low_install_disk_space" };
            ActiveAlertsModel activeAlerts = ActiveAlertsModel.GetActiveAlertsModel();
            // The active list is filled first so the test can see ignore removing the alert from
            // both its total and critical lists.
            activeAlerts.RefreshAlertsListAfterQbProactiveStart(alertIDs);
            AlertsViewModel viewModel = new AlertsViewModel(new AlertsModel(alertIDs));
            string dismissedID = null;
            // The event argument's Value carries the ignored alert's ID.
            viewModel.DismissAlertClicked += (sender, e) => dismissedID = e.Value;

            viewModel.IgnoreAlertCommand.Execute(viewModel.AlertsModel.UrgentAlertsCollection[0]);

            Assert.Equal("qb_memory_usage", dismissedID);
            Assert.Equal(new[] { "low_install_disk_space" }, activeAlerts.TotalAlertsCollection.Select(i => i.ID));
            Assert.Equal(new[] { "low_install_disk_space" }, activeAlerts.CriticalAlertsCollection.Select(i => i.ID));
        }

        [Fact]
        public void RemindLaterRaisesItsEventAndCommandsIgnoreWhatIsNotAnAlert()
        {
            AlertsViewModel viewModel = new AlertsViewModel(new AlertsModel(new List<string> { "qb_memory_usage" }));
            List<string> raised = new List<string>();
            viewModel.RemindAlertLaterClicked += (sender, e) => raised.Add("remind " + e.Value);
            viewModel.DismissAlertClicked += (sender, e) => raised.Add("dismiss " + e.Value);

            string output = QuickBooksSide.CaptureOutput(() =>
            {
                // Each command gets a bare ID string instead of an alert. None of them may raise
                // an event or write anything to the proxy.
                foreach (var command in new[] { viewModel.DoAlertActionCommand, viewModel.DoOpenAddContentLinkCommand, viewModel.IgnoreAlertCommand, viewModel.RemindAlertLaterCommand })
                {
                    command.Execute("qb_memory_usage");
                }
            });
            Assert.Empty(raised);
            Assert.Equal(string.Empty, output);

            // Given a real alert, remind-later raises only its own event, and the dismiss handler
            // stays silent.
            viewModel.RemindAlertLaterCommand.Execute(viewModel.AlertsModel.UrgentAlertsCollection[0]);
            Assert.Equal(new[] { "remind qb_memory_usage" }, raised);
        }
    }
}
