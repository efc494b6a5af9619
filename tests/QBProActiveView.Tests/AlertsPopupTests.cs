using System;
using System.Collections.Generic;
using System.IO;
using QBProActiveView.Alerts.Model;
using QBProActiveView.Alerts.ViewModel;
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

            Assert.Equal("Want QuickBooks to work faster? Try restarting.", viewModel.AlertsModel.UrgentAlertsCollection[0].Header);
            Assert.Equal("Want QuickBooks to work faster? Free some hard drive space.", viewModel.AlertsModel.UrgentAlertsCollection[1].Header);

            string output = Capture(() => viewModel.DoAlertActionCommand.Execute(viewModel.AlertsModel.UrgentAlertsCollection[0]));
            Assert.Contains("ExecQBCommand(qbw:qb_memory_usage)", output);
        }

        private static string Capture(Action action)
        {
            TextWriter original = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(original);
            }
            return writer.ToString();
        }
    }
}
