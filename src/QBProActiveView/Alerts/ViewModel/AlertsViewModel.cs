/*
 * Turns clicks on alert items in the alerts view into tracking events, notifications and commands.
 * The constructor wires each ICommand to a handler. Every handler first checks that the command
 * parameter is an AlertTemplateItem and does nothing otherwise. The handlers log a tracking event
 * named from the alert ID plus a suffix. They then either raise an event for outside listeners or
 * run the item's action. Dismissing also removes the alert from the shared ActiveAlertsModel.
 */
using System;
using System.Linq;
using System.Text;

using System.Windows.Input;
using ManagedCommon.Commands;

using QBProActiveView.Alerts.Model;
using QBProActiveView.AlertsEngine;
using ManagedCommon.Utils;
using QBProActiveView.AlertTemplates;

namespace QBProActiveView.Alerts.ViewModel
{
    public class AlertsViewModel
    {
        #region Private Members
        private AlertsModel _alertsModel;
        private ProxyToQb proxyToQb;
        #endregion

        public nint QbParentWnd
        {
            get;
            set;
        }

        #region Public Properties
        public AlertsModel AlertsModel
        {
            get { return _alertsModel; }
            set { _alertsModel = value; }
        }
        #endregion

        #region Commands
        private ICommand _ignoreAlertCommand;
        private ICommand _remindAlertLaterCommand;
        private ICommand _doAlertActionCommand;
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
        public ICommand DoOpenAddContentLinkCommand
        {
            get { return _doOpenAddContentLinkCommand; }
            set { _doOpenAddContentLinkCommand = value; }
        }
        #endregion

        public event EventHandler<EventArgsString<string>> IgnoreAlertClicked;
        public event EventHandler<EventArgsString<string>> RemindAlertLaterClicked;
        public event EventHandler<EventArgsString<string>> DismissAlertClicked;


        public AlertsViewModel(AlertsModel alertsModel)
        {
            proxyToQb = new ProxyToQb();
            _alertsModel = alertsModel;
            // The ignore command runs DismissAlert, so it raises DismissAlertClicked and removes
            // the alert from the active lists; it does not raise IgnoreAlertClicked.
            _ignoreAlertCommand = new DelegateCommand<Object>(DismissAlert);
            _remindAlertLaterCommand = new DelegateCommand<Object>(RemindUrgentAlertLater);
            _doAlertActionCommand = new DelegateCommand<Object>(DoAlertAction);
            _doOpenAddContentLinkCommand = new DelegateCommand<Object>(DoOpenAddContentLink);
        }

        public void DismissAlert(object parameter)
        {
            AlertTemplateItem alertItem = parameter as AlertTemplateItem;
            if (alertItem is null)
            {
                return;
            }
            // The event name is the ID with a suffix; an item with ID "abc" logs
            // "abc_dashboard_dismiss".
            StringBuilder sb = new StringBuilder(alertItem.ID);
            sb.Append("_dashboard_dismiss");

            FEATURESBRIDGE.LogQbProActive_TrackEvent(sb.ToString());

            // Listeners are told before the alert leaves the shared lists, so a handler still
            // finds it there.
            if (DismissAlertClicked != null)
            {
                DismissAlertClicked(this, new EventArgsString<string>(alertItem.ID));
            }

            // Removal goes through the shared instance and matches by ID, then FEATURESBRIDGE
            // receives the new counts. A null instance skips this step.
            ActiveAlertsModel activeAlertsListModel = ActiveAlertsModel.GetActiveAlertsModel();
            if (activeAlertsListModel != null)
            {
                activeAlertsListModel.RemoveAlertFromAlertListAndNotifyListeners(alertItem);
            }
        }

        /// <summary>
        /// Logs the "_alert_ignore" event and raises IgnoreAlertClicked with the alert ID; it
        /// leaves the active alert lists untouched.
        /// </summary>
        public void IgnoreUrgentAlert(object parameter)
        {
            AlertTemplateItem alertItem = parameter as AlertTemplateItem;
            if (alertItem is null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder(alertItem.ID);
            sb.Append("_alert_ignore");

            FEATURESBRIDGE.LogQbProActive_TrackEvent(sb.ToString());

            if ( IgnoreAlertClicked != null )
            {
                IgnoreAlertClicked(this, new EventArgsString<string>(alertItem.ID));
            }
        }

        /// <summary>
        /// Handler for the remind me later link in the sidegadget alert
        /// </summary>
        /// <param name="parameter"></param>
        public void RemindUrgentAlertLater(object parameter)
        {
            // Logs the event and raises RemindAlertLaterClicked with the alert ID; this class
            // schedules nothing itself.
            AlertTemplateItem alertItem = parameter as AlertTemplateItem;
            if (alertItem is null)
            {
                return;
            }

            StringBuilder sb = new StringBuilder(alertItem.ID);
            sb.Append("_alert_remind_later");

            FEATURESBRIDGE.LogQbProActive_TrackEvent(sb.ToString());

            if ( RemindAlertLaterClicked != null  )
            {
                RemindAlertLaterClicked(this, new EventArgsString<string>(alertItem.ID));
            }
        }

        /// <summary>
        /// Logs the "_alert_action" event, then runs the item's Action through ExecuteQbCommand.
        /// </summary>
        private void DoAlertAction(object parameter)
        {
            AlertTemplateItem alertItem = parameter as AlertTemplateItem;
            if (alertItem is null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder(alertItem.ID);
            sb.Append("_alert_action");
            FEATURESBRIDGE.LogQbProActive_TrackEvent(sb.ToString());

            ExecuteQbCommand(alertItem.Action);
        }

        /// <summary>
        /// Opens the item's additional content link; unlike the other handlers, it logs no tracking
        /// event.
        /// </summary>
        private void DoOpenAddContentLink(object parameter)
        {
            AlertTemplateItem alertItem = parameter as AlertTemplateItem;
            if (alertItem is null)
            {
                return;
            }
            ExecuteQbCommand(alertItem.AdditionalContentLink);
        }

        /// <summary>
        /// Any action containing "qbw:" anywhere is passed to ExecQBCommand; any other text goes to
        /// LaunchQBBrowser. The action must not be null, since Contains is called on it directly.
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
