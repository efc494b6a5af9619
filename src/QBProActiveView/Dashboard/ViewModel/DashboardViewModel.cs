/*
 * Turns the shared DashboardModel's alert lists into header text, colour and weight for the
 * dashboard, and handles dismiss, action and additional-content clicks. The constructor hooks into
 * the model, giving it the count-update command and the add and delete delegates. Model changes
 * then call UpdateNumbers, and add or delete requests arrive at AddNewAlertsAndRefreshUI and
 * DeleteAlertsAndRefreshUI. Those forward to this class's own delegate fields when something has
 * set them. Alert actions are routed either as QuickBooks commands or as browser URLs through one
 * shared ProxyToQb.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using ManagedCommon.BusienssObjects;
using ManagedCommon.Commands;
using System.Windows.Media;
using QBProActiveView.DashBoard.Model;
using System.Windows;
using ManagedCommon.Utils;
using QBProActiveView.AlertTemplates;
using QBProActiveView.AlertsEngine;

namespace QBProActiveView.DashBoard.ViewModel
{
    public class DashboardViewModel : BusinessBase
    {
        /// <summary>
        /// Raised after a dismissed alert has left the model, carrying that alert's ID.
        /// </summary>
        public event EventHandler<EventArgsString<string>> DismissAlertClicked;

        private string _totalAlertsCount = string.Empty;
        /// <summary>
        /// Leading space because the count is written first: 3 gives "3 Total Alerts".
        /// </summary>
        private string _totalAlertStr = " Total Alerts";
        private Brush _totalAlertsHeaderColor = Brushes.Black;
        private FontWeight _totalAlertsHeaderFontWeight = FontWeights.Normal;
        private string _urgentAlertsCount = string.Empty;
        /// <summary>
        /// Used for the urgent list; "s" is appended when the count is above 1.
        /// </summary>
        private string _urgentAlertStr = " Important Alert";

        private DashboardModel _dashboardModel;
        private ICommand _dismissAlertCommand;
        private ICommand _doAlertActionCommand;
        private ICommand _doOpenAddContentLinkCommand;

        public DashboardModel DashboardModel
        {
            get { return _dashboardModel; }
            set { _dashboardModel = value; }

        }

        public string UrgentAlertsCount
        {
            get { return _urgentAlertsCount; }
            set
            {
                _urgentAlertsCount = value;
                NotifyPropertyChanged("UrgentAlertsCount");
            }
        }

        public string TotalAlertsCount
        {
            get { return _totalAlertsCount; }
            set
            {
                _totalAlertsCount = value;
                NotifyPropertyChanged("TotalAlertsCount");
            }
        }

        public Brush TotalAlertsHeaderColor
        {
            get { return _totalAlertsHeaderColor; }
            set
            {
                _totalAlertsHeaderColor = value;
                NotifyPropertyChanged("TotalAlertsHeaderColor");
            }
        }

        public FontWeight TotalAlertsHeaderFontWeight
        {
            get { return _totalAlertsHeaderFontWeight; }
            set
            {
                _totalAlertsHeaderFontWeight = value;
                NotifyPropertyChanged("TotalAlertsHeaderFontWeight");
            }
        }

        public ICommand DismissAlertCommand
        {
            get { return _dismissAlertCommand; }
            set { _dismissAlertCommand = value; }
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

        /// <summary>
        /// Static, so every instance shares one proxy.
        /// </summary>
        static ProxyToQb proxyToQb = new ProxyToQb();
        
        /// <summary>
        /// The model's command and delegates are set before UpdateNumbers runs, so the first header
        /// text reflects the model's current lists and later model changes reach this instance.
        /// </summary>
        public DashboardViewModel(DashboardModel dashboardModel)
        {
            this._dashboardModel = dashboardModel;
            this._dismissAlertCommand = new DelegateCommand<object>(DismissAlert);
            this._doAlertActionCommand = new DelegateCommand<object>(DoAlertAction);
            this._doOpenAddContentLinkCommand = new DelegateCommand<object>(DoOpenAddContentLink);
            this._dashboardModel.UpdateAlertsCountCommand = new DelegateCommand<object>(UpdateNumbers);
            this._dashboardModel.addNewAlertsAndRefreshUIDelegate = AddNewAlertsAndRefreshUI;
            this._dashboardModel.deleteAlertsAndRefreshUIDelegate = DeleteAlertsAndRefreshUI;
            UpdateNumbers(null);
        }

        /// <summary>
        /// Chooses the header from the model's counts and stops at the first case that matches;
        /// every shown case sets all four header properties.
        /// </summary>
        public void UpdateNumbers(object parameter)
        {
            if (_dashboardModel.TotalAlertsCollection.Count <= 0)
            {
                // An empty total list wins over every other case.
                TotalAlertsCount = "There are no alerts";
                TotalAlertsHeaderColor = System.Windows.Media.Brushes.Black;
                TotalAlertsHeaderFontWeight = FontWeights.Normal;
                UrgentAlertsCount = string.Empty;
                return; // the rest of actions are not required
            }

            // No urgent alerts: one important gives "1 Alert", more give e.g. "4 Total Alerts".
            if (_dashboardModel.UrgentAlertsCollection.Count <= 0)
            {
                if (_dashboardModel.ImportantAlertsCollection.Count == 1)
                {
                    TotalAlertsCount = "1 Alert";
                    UrgentAlertsCount = string.Empty;
                    TotalAlertsHeaderColor = System.Windows.Media.Brushes.Black;
                    TotalAlertsHeaderFontWeight = FontWeights.Normal;
                    return;
                }
                else if (_dashboardModel.ImportantAlertsCollection.Count > 1)
                {
                    StringBuilder totalRecords = new StringBuilder(_dashboardModel.ImportantAlertsCollection.Count.ToString());
                    totalRecords.Append(_totalAlertStr);
                    TotalAlertsCount = totalRecords.ToString();
                    UrgentAlertsCount = string.Empty;
                    TotalAlertsHeaderColor = System.Windows.Media.Brushes.Black;
                    TotalAlertsHeaderFontWeight = FontWeights.Normal;
                    return;
                }

            }

            // Urgent only: 2 urgent gives "2 Important Alerts" in bold red (ARGB 255,220,60,30),
            // with the second line empty.
            if (_dashboardModel.ImportantAlertsCollection.Count <= 0)
            {
                StringBuilder totalAlertsTitle = new StringBuilder(_dashboardModel.UrgentAlertsCollection.Count.ToString());
                totalAlertsTitle.Append(_urgentAlertStr);
                if (_dashboardModel.UrgentAlertsCollection.Count > 1)
                {
                    totalAlertsTitle.Append("s");
                }
                TotalAlertsCount = totalAlertsTitle.ToString();
                TotalAlertsHeaderColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 220, 60, 30));
                TotalAlertsHeaderFontWeight = FontWeights.Bold;
                UrgentAlertsCount = string.Empty;
                return;
            }

            // Both kinds present: e.g. 3 important and 2 urgent give "5 Total Alerts" in black
            // plus a second line "|    2 Important Alerts".
            StringBuilder totalRecordsCount = new StringBuilder(_dashboardModel.TotalAlertsCollection.Count.ToString());
            totalRecordsCount.Append(_totalAlertStr);
            TotalAlertsCount = totalRecordsCount.ToString();
            TotalAlertsHeaderColor = System.Windows.Media.Brushes.Black;
            TotalAlertsHeaderFontWeight = FontWeights.Normal;

            StringBuilder urgentAlertsTitle = new StringBuilder("|    ");
            urgentAlertsTitle.Append(_dashboardModel.UrgentAlertsCollection.Count.ToString());
            urgentAlertsTitle.Append(_urgentAlertStr);
            if (_dashboardModel.UrgentAlertsCollection.Count > 1)
            {
                urgentAlertsTitle.Append("s");
            }

            UrgentAlertsCount = urgentAlertsTitle.ToString();
        }


        /// <summary>
        /// Ignores anything that is not an AlertTemplateItem. Logs a tracking event named by ID
        /// plus "_dashboard_dismiss" (ID "ABC" gives "ABC_dashboard_dismiss"), removes the alert
        /// through the model so counts and bridge update, then raises DismissAlertClicked.
        /// </summary>
        public void DismissAlert(object parameter)
        {
            AlertTemplateItem alertItemModel = parameter as AlertTemplateItem;
            if (alertItemModel == null)
                return;

            StringBuilder alertId = new StringBuilder(alertItemModel.ID);
            alertId.Append("_dashboard_dismiss");
            FEATURESBRIDGE.LogQbProActive_TrackEvent(alertId.ToString());

            _dashboardModel.RemoveAlertFromMaintenanceCenterAndNotifyListeners(alertItemModel);

            if (DismissAlertClicked != null)
            {
                DismissAlertClicked(this, new EventArgsString<string>(alertItemModel.ID));
            }
        }

        /// <summary>
        /// This class's own delegate pair; AddNewAlertsAndRefreshUI and DeleteAlertsAndRefreshUI
        /// forward to these fields, which are set from outside.
        /// </summary>
        public delegate void AddNewAlertsAndRefreshUIDelegate(Action<AlertTemplateItem> addAlertIntoCollection, Collection<AlertTemplateItem> newAlerts);
        public delegate void DeleteAlertsAndRefreshUIDelegate(Action<AlertTemplateItem> deleteAlertFromCollection, Collection<AlertTemplateItem> deletedAlerts);
        public AddNewAlertsAndRefreshUIDelegate addNewAlertsAndRefreshUIDelegate;
        public DeleteAlertsAndRefreshUIDelegate deleteAlertsAndRefreshUIDelegate;

        /// <summary>
        /// Logs ID plus "_dashboard_action", then runs the alert's Action string.
        /// </summary>
        private void DoAlertAction(object parameter)
        {

            AlertTemplateItem alertItemModel = parameter as AlertTemplateItem;
            if (alertItemModel == null)
                return;

            StringBuilder alertId = new StringBuilder(alertItemModel.ID);
            alertId.Append("_dashboard_action");
            FEATURESBRIDGE.LogQbProActive_TrackEvent(alertId.ToString());

            ExecuteQbCommand(alertItemModel.Action);
        }

        /// <summary>
        /// Runs the alert's additional-content link the same way as an action, without a tracking
        /// event.
        /// </summary>
        private void DoOpenAddContentLink(object parameter)
        {

            AlertTemplateItem alertItemModel = parameter as AlertTemplateItem;
            if (alertItemModel == null)
                return;
            ExecuteQbCommand(alertItemModel.AdditionalContentLink);
        }


        /// <summary>
        /// Any string containing "qbw:" anywhere goes to QuickBooks as a command; every other
        /// string opens in the QuickBooks browser.
        /// </summary>
        internal static void ExecuteQbCommand(string action)
        {

            if (action.Contains("qbw:"))
            {// This is QuickBooks command
                proxyToQb.ExecQBCommand(action);
            }
            else
            { // URL
                proxyToQb.LaunchQBBrowser(action);
            }

        }


        /// <summary>
        /// Set as the model's add delegate; with no delegate of its own set, the request is dropped
        /// and nothing is added.
        /// </summary>
        public void AddNewAlertsAndRefreshUI(Action<AlertTemplateItem> addAlertIntoCollection, Collection<AlertTemplateItem> newAlerts)
        {
            if (addNewAlertsAndRefreshUIDelegate != null)
            {
                addNewAlertsAndRefreshUIDelegate(addAlertIntoCollection, newAlerts);
            }
        }
        /// <summary>
        /// Set as the model's delete delegate; likewise dropped when this class's delete delegate
        /// is unset.
        /// </summary>
        public void DeleteAlertsAndRefreshUI(Action<AlertTemplateItem> deleteAlertFromCollection, Collection<AlertTemplateItem> deletedAlerts)
        {
            if (deleteAlertsAndRefreshUIDelegate != null)
            {
                deleteAlertsAndRefreshUIDelegate(deleteAlertFromCollection, deletedAlerts);
            }
        }

    }
}
