/*
 * Code-behind for the alerts view. It keeps the AlertsViewModel it is given and makes it the data
 * context, so the XAML bindings and commands resolve against it.
 */
using System.Windows;
using System.Windows.Controls;

using QBProActiveView.Alerts.ViewModel;
using QBProActiveView.AlertsEngine;

namespace QBProActiveView.Alerts.View
{
    /// <summary>
    /// Interaction logic for AlertsUserControl.xaml
    /// </summary>
    /// 
    public partial class AlertsUserControl : UserControl
    {
        private AlertsViewModel _alertsViewModel;

        public AlertsViewModel AlertsViewModel
        {
            get { return _alertsViewModel; }
            set { _alertsViewModel = value; }
        }

        public AlertsUserControl(AlertsViewModel inAlertsViewModel)
        {
            InitializeComponent();
            _alertsViewModel = inAlertsViewModel;
            // DataContext is set once here; assigning the AlertsViewModel property later does not
            // change what the view is bound to.
            this.DataContext = AlertsViewModel;
        }
    }
}
