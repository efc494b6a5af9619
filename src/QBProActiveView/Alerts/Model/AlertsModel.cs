/*
 * Builds a bindable collection of alert items, one per alert ID, each filled by
 * AlertReaderFactory.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using ManagedCommon.BusienssObjects;
using ManagedCommon.Utils;
using ManagedCommon.Utils.Tracing;
using QBProActiveView.AlertTemplates;
using System.Diagnostics;
using QBProActiveView.AlertsEngine;

namespace QBProActiveView.Alerts.Model
{
    public class AlertsModel : BusinessBase
    {
        private ObservableCollection<AlertTemplateItem> _urgentAlertsCollection;

        public ObservableCollection<AlertTemplateItem> UrgentAlertsCollection
        {
            get { return _urgentAlertsCollection; }
            set 
            {
                // Replacing the whole collection calls NotifyPropertyChanged with the property
                // name. Adds and removes inside the collection are reported by the
                // ObservableCollection itself.
                _urgentAlertsCollection = value;
                NotifyPropertyChanged("UrgentAlertsCollection");
            }
        }


        public AlertsModel(List<String> alertIDList)
        {
            _urgentAlertsCollection = new ObservableCollection<AlertTemplateItem>();
            // Unlike ActiveAlertsModel, IDs are not deduplicated here, so a repeated ID adds a
            // second item. An ID that throws is logged and skipped, and the other items keep their
            // input order.
            foreach (String alertId in alertIDList)
            {
                try
                {
                    AlertTemplateItem alertItem = new AlertTemplateItem();
                    AlertReaderFactory.AssignAlertItem(alertId, alertItem);

                    _urgentAlertsCollection.Add(alertItem);
                }
                catch (Exception e)
                {
                    TraceMessage.Error("AlertsModel Error: " + e.StackTrace);
                }
            }
        }
    }
}
