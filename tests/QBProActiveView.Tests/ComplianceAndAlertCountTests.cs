/*
 * Covers the compliance alert built by AlertsGenerator and the alert count kept by
 * ActiveAlertsModel. The generator turns an (ID, error categories) pair into a single
 * ComplianceAlertTemplateItem. An action run on one of its errors opens that error's ActionLink in
 * QuickBooks' browser. ActiveAlertsModel drops repeated IDs and keeps critical alerts in a
 * separate list, and each refresh replaces the earlier contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QBProActiveView.Alerts.Model;
using QBProActiveView.Alerts.ViewModel;
using QBProActiveView.AlertsEngine;
using QBProActiveView.AlertTemplates;
using Xunit;

namespace QBProActiveView.Tests
{
    [Collection("QuickBooks")]
    public class ComplianceAndAlertCountTests
    {
        [Fact]
        public void ComplianceAlertCarriesItsErrorsAndRunsAnErrorsAction()
        {
            ProtocolEnforcementError error = new ProtocolEnforcementError { Header = "TLS 1.0 in use", Action = "Fix it", ActionLink = "https://help.vendor.example/tls" };
            ProtocolEnforcementErrorCategory category = new ProtocolEnforcementErrorCategory { Category = "Internet Explorer" };
            // Add works on a freshly built category, so the category must create its own Errors
            // list.
            category.Errors.Add(error);
            List<ProtocolEnforcementErrorCategory> errors = new List<ProtocolEnforcementErrorCategory> { category };

            ComplianceAlertsViewModel viewModel = new AlertsGenerator(new List<Tuple<string, List<ProtocolEnforcementErrorCategory>>>
            {
                Tuple.Create("qb_tls_compliance", errors)
            }).GetComplianceAlertsViewModel();

            ComplianceAlertTemplateItem alertItem = Assert.IsType<ComplianceAlertTemplateItem>(viewModel.AlertsModel.UrgentAlertsCollection.Single());
            // The item holds the very list object that was passed in, not a copy.
            Assert.Same(errors, alertItem.ErrorsList);
            Assert.Contains("LaunchQBBrowser(https://help.vendor.example/tls)",
                QuickBooksSide.CaptureOutput(() => viewModel.DoItemActionCommand.Execute(alertItem.ErrorsList[0].Errors[0])));
        }

        [Fact]
        public void AlertCountKeepsCriticalAlertsApartWithoutDuplicatesAndARefreshReplacesThem()
        {
            ActiveAlertsModel activeAlerts = ActiveAlertsModel.GetActiveAlertsModel();

            // The repeated memory ID is kept only once. Only qb_memory_usage counts as critical
            // here, so qb_recommended_memory appears only in the total list.
            activeAlerts.RefreshAlertsListAfterQbProactiveStart(new List<string> { "qb_memory_usage", "qb_recommended_memory", "qb_memory_usage" });
            Assert.Equal(new[] { "qb_memory_usage", "qb_recommended_memory" }, activeAlerts.TotalAlertsCollection.Select(i => i.ID));
            Assert.Equal(new[] { "qb_memory_usage" }, activeAlerts.CriticalAlertsCollection.Select(i => i.ID));

            // The second refresh replaces the earlier lists rather than appending to them.
            activeAlerts.RefreshAlertsListAfterQbProactiveStart(new List<string> { "qb_sync_status" });
            Assert.Equal(new[] { "qb_sync_status" }, activeAlerts.TotalAlertsCollection.Select(i => i.ID));
            Assert.Equal(new[] { "qb_sync_status" }, activeAlerts.CriticalAlertsCollection.Select(i => i.ID));
        }
    }
}
