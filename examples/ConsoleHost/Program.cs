// Plays QuickBooks' part for QBProActiveView: hands it the alert IDs that a ProActive run raised, as QuickBooks
// does when ProActive starts, then opens the Maintenance Center and prints its alerts. It stops at the models:
// the views and AlertsGenerator's dashboard constructor need WPF, which Mono lacks.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using QBProActiveView.Alerts.Model;
using QBProActiveView.AlertTemplates;
using QBProActiveView.DashBoard.Model;

namespace ConsoleHost
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            ActiveAlertsModel.GetActiveAlertsModel().RefreshAlertsListAfterQbProactiveStart(new List<string>(args));

            DashboardModel dashboardModel = DashboardModel.GetDashboardModel();
            dashboardModel.RefreshAlertListBeforeDisplaying(new List<string>(args));
            PrintAlerts("Urgent alerts", dashboardModel.UrgentAlertsCollection);
            PrintAlerts("Important alerts", dashboardModel.ImportantAlertsCollection);
        }

        /// <summary>
        /// Prints one of the Maintenance Center's lists.
        /// </summary>
        private static void PrintAlerts(string title, ObservableCollection<AlertTemplateItem> alerts)
        {
            Console.WriteLine(title + ":");
            foreach (AlertTemplateItem alert in alerts)
            {
                Console.WriteLine("  " + alert.ID);
                Console.WriteLine("    " + alert.Header);
                Console.WriteLine("    " + alert.Body);
                Console.WriteLine("    [" + alert.ActionButtonText + "] " + alert.Action);
            }
        }
    }
}
