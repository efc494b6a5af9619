/*
 * Backs the protocol compliance alert view, in the same way AlertsViewModel backs the alerts view.
 * Its alert-level handlers accept only ComplianceAlertTemplateItem parameters and return silently
 * for anything else, including a plain AlertTemplateItem. They log a tracking event from the alert
 * ID and a suffix. They then raise an event, run the alert's Action, or open its extra link.
 * Dismissing also removes the alert from the shared ActiveAlertsModel. DoItemAction works one
 * level down, on a single ProtocolEnforcementError row.
 */
using System;
using System.Linq;
using System.Text;

using System.Windows;
using System.Windows.Input;

using ManagedCommon.Commands;
using ManagedCommon.Utils;

using QBProActiveView.Alerts.Model;
using QBProActiveView.AlertsEngine;
using QBProActiveView.AlertTemplates;

namespace QBProActiveView.Alerts.ViewModel
{
    public class ComplianceAlertsViewModel
    {
        #region Private Members
        private ComplianceAlertsModel _complianceAlertsModel;
        private ProxyToQb proxyToQb;
        #endregion

        public nint QbParentWnd
        {
            get;
            set;
        }

        #region Public Properties
        public ComplianceAlertsModel AlertsModel
        {
            get { return _complianceAlertsModel; }
            set { _complianceAlertsModel = value; }
        }
        /// <summary>
        /// Plain settable sizes. The class sends no change notification, so values should be in
        /// place before the view binds to them.
        /// </summary>
        public double MaxWidth { get; set; }
        public double MaxHeight { get; set; }
        #endregion

        #region Commands
        private ICommand _ignoreAlertCommand;
        private ICommand _remindAlertLaterCommand;
        private ICommand _doAlertActionCommand;
        private ICommand _doItemActionCommand;
        private ICommand _doOpenAddContentLinkCommand;

        public ICommand RemindAlertLaterCommand
        {
            get { return _remindAlertLaterCommand; }
            set { _remindAlertLaterCommand = value; }
        }
        public ICommand IgnoreAlertCommand
        {
            get { return _ignoreAlertCommand; }
            set { _ignoreAlertCommand = value; }
        }

        public ICommand DoAlertActionCommand
        {
            get { return _doAlertActionCommand; }
            set { _doAlertActionCommand = value; }
        }

        public ICommand DoItemActionCommand
        {
            get { return _doItemActionCommand; }
            set { _doItemActionCommand = value; }
        }

        public ICommand DoOpenAddContentLinkCommand
        {
            get { return _doOpenAddContentLinkCommand; }
            set { _doOpenAddContentLinkCommand = value; }
        }
        #endregion

        public event EventHandler<EventArgsString<string>> IgnoreAlertClicked;
        public event EventHandler<EventArgsString<string>> RemindAlertLaterClicked;
        public event EventHandler<EventArgsString<string>> DismissAlertClicked;


        public ComplianceAlertsViewModel(ComplianceAlertsModel complianceModel)
        {
            proxyToQb = new ProxyToQb();
            _complianceAlertsModel = complianceModel;
            // The ignore command is wired to DismissAlert, so it removes the alert from the active
            // lists rather than raising IgnoreAlertClicked.
            _ignoreAlertCommand = new DelegateCommand<Object>(DismissAlert);
            _remindAlertLaterCommand = new DelegateCommand<Object>(RemindUrgentAlertLater);
            _doAlertActionCommand = new DelegateCommand<Object>(DoAlertAction);
            _doItemActionCommand = new DelegateCommand<Object>(DoItemAction);
            _doOpenAddContentLinkCommand = new DelegateCommand<Object>(DoOpenAddContentLink);
        }

        public void DismissAlert(object parameter)
        {
            ComplianceAlertTemplateItem alertItem = parameter as ComplianceAlertTemplateItem;
            if (alertItem is null)
            {
                return;
            }

            // For example, an item with ID "abc" logs "abc_dashboard_dismiss".
            StringBuilder sb = new StringBuilder(alertItem.ID);
            sb.Append("_dashboard_dismiss");
            FEATURESBRIDGE.LogQbProActive_TrackEvent(sb.ToString());

            if (DismissAlertClicked != null)
            {
                DismissAlertClicked(this, new EventArgsString<string>(alertItem.ID));
            }

            // The compliance item is passed to the shared active lists as an AlertTemplateItem and
            // matched by ID. The listeners above have already been told before this removal.
            ActiveAlertsModel activeAlertsListModel = ActiveAlertsModel.GetActiveAlertsModel();
            if (activeAlertsListModel != null)
            {
                activeAlertsListModel.RemoveAlertFromAlertListAndNotifyListeners(alertItem);
            }
        }

        /// <summary>
        /// Handler for the remind me later link in the sidegadget alert
        /// </summary>
        /// <param name="parameter"></param>
        public void RemindUrgentAlertLater(object parameter)
        {
            ComplianceAlertTemplateItem alertItem = parameter as ComplianceAlertTemplateItem;
            if (alertItem is null)
            {
                return;
            }

            // Only logs the event and raises RemindAlertLaterClicked with the ID; this class
            // schedules nothing itself.
            StringBuilder sb = new StringBuilder(alertItem.ID);
            sb.Append("_alert_remind_later");

            FEATURESBRIDGE.LogQbProActive_TrackEvent(sb.ToString());

            if (RemindAlertLaterClicked != null)
            {
                RemindAlertLaterClicked(this, new EventArgsString<string>(alertItem.ID));
            }
        }

        private void DoAlertAction(object parameter)
        {
            ComplianceAlertTemplateItem alertItem = parameter as ComplianceAlertTemplateItem;
            if (alertItem is null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder(alertItem.ID);
            sb.Append("_alert_action");

            FEATURESBRIDGE.LogQbProActive_TrackEvent(sb.ToString());

            // The alert-level action follows the same "qbw:" routing as the per-row links.
            ExecuteQbCommand(alertItem.Action);
        }

        /// <summary>
        /// Handles one error row. Here the parameter is a ProtocolEnforcementError, not the alert
        /// item.
        /// </summary>
        private void DoItemAction(object parameter)
        {
            ProtocolEnforcementError alertItem = parameter as ProtocolEnforcementError;
            if (alertItem is null)
            {
                return;
            }

            // Rows carry no alert ID, so the event name is the fixed AlertIDs.kstrQBTLSCompliance
            // constant followed by "_alert_action".
            StringBuilder sb = new StringBuilder(AlertIDs.kstrQBTLSCompliance);
            sb.Append("_alert_action");
            FEATURESBRIDGE.LogQbProActive_TrackEvent(sb.ToString());

            // The row's ActionLink follows the same "qbw:" rule as the alert's own Action, and it
            // must not be null.
            ExecuteQbCommand(alertItem.ActionLink);
        }

        /// <summary>
        /// Opens the item's additional content link; unlike the action handlers, it logs no
        /// tracking event.
        /// </summary>
        private void DoOpenAddContentLink(object parameter)
        {
            ComplianceAlertTemplateItem alertItem = parameter as ComplianceAlertTemplateItem;
            if (alertItem is null)
            {
                return;
            }
            ExecuteQbCommand(alertItem.AdditionalContentLink);
        }

        /// <summary>
        /// Text containing "qbw:" goes to ExecQBCommand, and anything else goes to LaunchQBBrowser.
        /// The action must not be null, since Contains is called on it directly.
        /// </summary>
        private void ExecuteQbCommand(string action)
        {
            if (action.Contains("qbw:"))
            {
                proxyToQb.ExecQBCommand(action);
            }
            else
            {
                proxyToQb.LaunchQBBrowser(action);
            }
        }
    }
}
