/*
 * Code-behind for the compliance alerts view. It keeps the ComplianceAlertsViewModel it is given
 * and makes it the data context, so the XAML bindings and commands resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using QBProActiveView.Alerts.ViewModel;
using QBProActiveView.AlertsEngine;

namespace QBProActiveView.Alerts.View
{
    /// <summary>
    /// Interaction logic for ProtocolComplianceUserControl.xaml
    /// </summary>
    public partial class ProtocolComplianceUserControl : UserControl
    {
        private ComplianceAlertsViewModel _alertsViewModel;

        public ComplianceAlertsViewModel AlertsViewModel
        {
            get { return _alertsViewModel; }
            set { _alertsViewModel = value; }
        }

        public ProtocolComplianceUserControl(ComplianceAlertsViewModel inAlertsViewModel)
        {
            InitializeComponent();
            _alertsViewModel = inAlertsViewModel;
            // DataContext is set once here; assigning the AlertsViewModel property later does not
            // change what the view is bound to.
            this.DataContext = AlertsViewModel;
        }
    }
}
