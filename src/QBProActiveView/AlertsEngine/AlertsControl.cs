/*
 * Chooses which view model AlertsGenerator builds: the dashboard or the normal alert list.
 */
using System.Windows;

namespace QBProActiveView.AlertsEngine
{
    public enum AlertsControl
    {
        NormalAlertsControl,
        DashboardControl,
    }
}
