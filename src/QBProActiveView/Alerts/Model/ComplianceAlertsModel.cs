/*
 * Holds the data behind the protocol compliance alert view. ComplianceAlertsModel turns pairs of
 * alert ID and error categories into ComplianceAlertTemplateItem entries. Each category groups
 * ProtocolEnforcementError rows, and every row carries its own action link for
 * ComplianceAlertsViewModel to run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ManagedCommon.BusienssObjects;
using ManagedCommon.Utils.Tracing;
using QBProActiveView.AlertTemplates;

namespace QBProActiveView.Alerts.Model
{
    public class ComplianceAlertsModel : BusinessBase
    {
        private ObservableCollection<AlertTemplateItem> _urgentAlertsCollection;

        public ObservableCollection<AlertTemplateItem> UrgentAlertsCollection
        {
            get { return _urgentAlertsCollection; }
            set 
            {
                _urgentAlertsCollection = value;
                NotifyPropertyChanged("UrgentAlertsCollection");
            }
        }

        public ComplianceAlertsModel(List<Tuple<string, List<ProtocolEnforcementErrorCategory>>> alertIDList)
        {
            _urgentAlertsCollection = new ObservableCollection<AlertTemplateItem>();
            // Item1 is the alert ID and Item2 the list of error categories. ErrorsList is set
            // before AssignAlertItem runs, so it is already on the item while the reader fills it.
            // A pair that throws is logged and skipped.
            foreach (Tuple<string, List<ProtocolEnforcementErrorCategory>> parseAlertItem in alertIDList)
            {
                try
                {
                    ComplianceAlertTemplateItem alertItem = new ComplianceAlertTemplateItem();
                    alertItem.ErrorsList = parseAlertItem.Item2;
                    AlertReaderFactory.AssignAlertItem(parseAlertItem.Item1, alertItem);
                    _urgentAlertsCollection.Add(alertItem);
                }
                catch (Exception e)
                {
                    TraceMessage.Error("ComplianceAlertsModel Error: " + e.StackTrace);
                }
            }
        }
    }
    public class ProtocolEnforcementError
    {
        public string Header
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
        public string Action
        {
            get;
            set;
        }
        /// <summary>
        /// Target run by ComplianceAlertsViewModel.DoItemAction. A value containing "qbw:" runs as
        /// a command; anything else opens in the browser.
        /// </summary>
        public string ActionLink
        {
            get;
            set;
        }
    }

    public class ProtocolEnforcementErrorCategory
    {
        public string Category
        {
            get;
            set;
        }

        /// <summary>
        /// Starts empty, so Errors is not null unless a caller sets it to null.
        /// </summary>
        private List<ProtocolEnforcementError> _errors = new List<ProtocolEnforcementError>();

        public ProtocolEnforcementErrorCategory()
        {
            // Defaults for a category built without values: a placeholder name and a collapsed
            // state.
            Category = "Default Category";
            Expand = false;
        }
        public List<ProtocolEnforcementError> Errors
        {
            get { return _errors; }
            set { _errors = value; }
        }
        public bool Expand
        {
            get;
            set;
        }
    }
}
