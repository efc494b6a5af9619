/*
 * Builds one alert view model from the constructor's arguments and exposes it through getters. The
 * first constructor either refreshes the dashboard model with the requested alert IDs and wraps it
 * for the dashboard, or wraps a new alerts model for the normal list. The second constructor wraps
 * compliance alert data. Construction failures are traced rather than thrown, so each getter
 * returns null for any view model that was not built.
 */
using ManagedCommon.Utils.Tracing;
using QBProActiveView.AlertTemplates;
using QBProActiveView.Alerts.Model;
using QBProActiveView.Alerts.ViewModel;
using QBProActiveView.DashBoard.Model;
using QBProActiveView.DashBoard.ViewModel;
using System;
using System.Collections.Generic;

namespace QBProActiveView.AlertsEngine
{
    public class AlertsGenerator
    {
        private DashboardViewModel _dashboardViewModel;
        private AlertsViewModel _alertsViewModel;
        private ComplianceAlertsViewModel _complianceAlertsViewModel;
        /// <summary>
        /// Static, so one value is shared by every generator; nothing in this class reads it.
        /// </summary>
        public static bool IsMultiUserMode {  get; set; }

        public AlertsGenerator(AlertsControl controlType, List<string> alertIDList)
        {
            if (controlType == AlertsControl.DashboardControl)
            {
                try
                {
                    // The refresh runs before the view model is created, so the view model is
                    // built after the alert list is updated.
                    DashboardModel.GetDashboardModel().RefreshAlertListBeforeDisplaying(alertIDList);
                    _dashboardViewModel = new DashboardViewModel(DashboardModel.GetDashboardModel());
                }
                catch (Exception exc)
                {
                    // Only the stack trace is logged, not the exception type or message.
                    TraceMessage.Error("Error creating DashboardViewModel: " + exc.StackTrace);
                }
            }
            else
            {
                try
                {
                    _alertsViewModel = new AlertsViewModel(new AlertsModel(alertIDList));
                }
                catch (Exception exc)
                {
                    TraceMessage.Error("Error creating AlertsViewModel: " + exc.StackTrace);
                }
            }
        }

        public AlertsGenerator(List<Tuple<string,List<ProtocolEnforcementErrorCategory>>> alertIDList)
        {
                try
                {
                _complianceAlertsViewModel = new ComplianceAlertsViewModel(new ComplianceAlertsModel(alertIDList));
                }
                catch (Exception exc)
                {
                    TraceMessage.Error("Error creating AlertsViewModel: " + exc.StackTrace);
                }
        }

        public DashboardViewModel GetDashboardViewModel()
        {
            return _dashboardViewModel;
        }

        public AlertsViewModel GetAlertsViewModel()
        {
            return _alertsViewModel;
        }

        public ComplianceAlertsViewModel GetComplianceAlertsViewModel()
        {
            return _complianceAlertsViewModel;
        }
    }
}
