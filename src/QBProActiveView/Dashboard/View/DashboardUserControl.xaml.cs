/*
 * Hosts the dashboard view: the constructor gives the view model two callbacks, and each call runs
 * the supplied add or delete action on every passed alert through the control's dispatcher, so the
 * alert collection changes on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using QBProActiveView.DashBoard.ViewModel;
using QBProActiveView.AlertTemplates;
using System.Collections.ObjectModel;

namespace QBProActiveView.Dashboard.View
{
    /// <summary>
    /// Interaction logic for DashboardUserControl.xaml
    /// </summary>
    public partial class DashboardUserControl : UserControl
    {
        DashboardViewModel _dashboardViewModel;
        public DashboardViewModel DashboardViewModel
        {
            get { return _dashboardViewModel; }
            set { _dashboardViewModel = value; }
        } 
        
        public DashboardUserControl(DashboardViewModel inDashboardViewModel)
        {
            InitializeComponent();
            _dashboardViewModel = inDashboardViewModel;
            _dashboardViewModel.addNewAlertsAndRefreshUIDelegate = AddNewAlertsAndRefreshUI;
            _dashboardViewModel.deleteAlertsAndRefreshUIDelegate = DeleteAlertsAndRefreshUI;
            // Bindings see the passed-in view model, since the property returns the field just
            // set.
            DataContext = this.DashboardViewModel;
        }

        public void AddNewAlertsAndRefreshUI(Action<AlertTemplateItem> addAlertIntoCollection, Collection<AlertTemplateItem> newAlerts)
        {
            // BeginInvoke queues the loop and returns at once; newAlerts is enumerated later on
            // the UI thread, so edits made to it before then are seen.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                foreach (AlertTemplateItem newAlert in newAlerts)
                {
                    addAlertIntoCollection(newAlert);
                }
            }));
        }

        public void DeleteAlertsAndRefreshUI(Action<AlertTemplateItem> deleteAlertFromCollection, Collection<AlertTemplateItem> deletedAlerts)
        {
            // Removals run in deletedAlerts order, queued like additions.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                foreach (AlertTemplateItem deletedAlert in deletedAlerts)
                {
                    deleteAlertFromCollection(deletedAlert);
                }
            }));
        }
    }
}
