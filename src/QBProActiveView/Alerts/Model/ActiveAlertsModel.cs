/*
 * Keeps one shared pair of lists of active alerts: all alerts, and the subset whose type is
 * "Critical". Callers get the single instance through GetActiveAlertsModel, which creates it on
 * first use. The lists are rebuilt from alert IDs by RefreshAlertsListAfterQbProactiveStart, or
 * shortened when a view model dismisses an alert. After each such change, FEATURESBRIDGE receives
 * the total count and whether any critical alert remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using QBProActiveView.AlertTemplates;
using ManagedCommon.Utils.Tracing;
using QBProActiveView.AlertsEngine;
using ManagedCommon.BusienssObjects;

namespace QBProActiveView.Alerts.Model
{
    public class ActiveAlertsModel : BusinessBase
    {
        /// <summary>
        /// Subset of _totalAlertsCollection; an item goes in here only in the same step that adds
        /// it to the total list.
        /// </summary>
        private List<AlertTemplateItem> _criticalAlertsCollection;
        private List<AlertTemplateItem> _totalAlertsCollection;
        
        private static ActiveAlertsModel _activeAlertsModel;

        public List<AlertTemplateItem> CriticalAlertsCollection
        {
            get { return _criticalAlertsCollection; }
            set { _criticalAlertsCollection = value; }
        }

        public List<AlertTemplateItem> TotalAlertsCollection
        {
            get { return _totalAlertsCollection; }
            set { _totalAlertsCollection = value; }
        }
        /// <summary>
        /// Private, so instances come only from GetActiveAlertsModel.
        /// </summary>
        private ActiveAlertsModel()
        {
            _criticalAlertsCollection = new List<AlertTemplateItem>();
            _totalAlertsCollection = new List<AlertTemplateItem>();
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same one afterwards; callers
        /// check the result for null before use.
        /// </summary>
        public static ActiveAlertsModel GetActiveAlertsModel()
        {
            if (_activeAlertsModel == null)
            {
                try
                {
                    _activeAlertsModel = new ActiveAlertsModel();
                }
                catch (Exception) 
                {
                    _activeAlertsModel = null;
                }
            }
            return _activeAlertsModel;
        }

        /// <summary>
        /// Each ID is read into a new item by AlertReaderFactory. A failure for one ID is logged
        /// with its stack trace, and the loop moves on to the next ID.
        /// </summary>
        private void AddAlertsFromList(List<String> alertIDList)
        {
            foreach(String alertId in alertIDList)
            {
                try
                {
                    AlertTemplateItem alertItem = new AlertTemplateItem();
                    AlertReaderFactory.AssignAlertItem(alertId, alertItem);
                    AddNewAlertIntoList(alertItem);
                }
                catch(Exception e)
                {
                    TraceMessage.Error("DashboardModel Error: " + e.StackTrace);
                }
            }
        }
        private void AddNewAlertIntoList(AlertTemplateItem inNewAlert)
        {
            // IDs stay unique: an item whose ID is already in the total list is dropped, so it
            // never reaches the critical list either. The type check ignores case, so "critical"
            // and "CRITICAL" both count.
            if (_totalAlertsCollection.Where(i => i.ID == inNewAlert.ID).Count() <= 0)
            {
                if (String.Equals(inNewAlert.Type, "Critical", StringComparison.OrdinalIgnoreCase))
                {
                    _criticalAlertsCollection.Add(inNewAlert);
                }
                _totalAlertsCollection.Add(inNewAlert);
            }
        }
        //The alertitem passed into here should be found in the alert collection. 
        private void RemoveAlertFromList(AlertTemplateItem removedItem)
        {
            // Matching is by ID, not by reference, so another object with the same ID removes the
            // stored one. At most one entry per list is removed, in line with the no-duplicate
            // rule of AddNewAlertIntoList. An ID that is not present leaves both lists unchanged.
            for (int alertIndex = 0; alertIndex < _criticalAlertsCollection.Count; alertIndex+=1)
            {
                if (removedItem.ID == _criticalAlertsCollection[alertIndex].ID)
                {
                    _criticalAlertsCollection.RemoveAt(alertIndex);
                    break;
                }
            }
            for (int alertIndex = 0; alertIndex < _totalAlertsCollection.Count; alertIndex++)
            {
                if (removedItem.ID == _totalAlertsCollection[alertIndex].ID)
                {
                    _totalAlertsCollection.RemoveAt(alertIndex);
                    break;
                }
            }
        }
        private void ClearAlertsList()
        {
            _criticalAlertsCollection.Clear();
            _totalAlertsCollection.Clear();
        }

        public void RefreshAlertsListAfterQbProactiveStart(List<String> alertIDList)
        {
            // Clearing first means the result holds only the given IDs. Listeners are notified
            // once after the whole rebuild; for example, 5 IDs of which 2 are critical report (5,
            // true).
            ClearAlertsList();
            AddAlertsFromList(alertIDList);
            FEATURESBRIDGE.NotifyMaintenanceAlertsChanged(_totalAlertsCollection.Count,_criticalAlertsCollection.Count>0);
        }
        /// <summary>
        /// To add alerts after the Launch method happen first time
        /// </summary>
        /// <param name="inNewAlert"></param>
        private void AddAlertIntoAlertListAndNotifyListeners(AlertTemplateItem inNewAlert)
        {
            AddNewAlertIntoList(inNewAlert);
            FEATURESBRIDGE.NotifyMaintenanceAlertsChanged(_totalAlertsCollection.Count, _criticalAlertsCollection.Count > 0);
        }
        internal void RemoveAlertFromAlertListAndNotifyListeners(AlertTemplateItem removedItem)
        {
            RemoveAlertFromList(removedItem);
            FEATURESBRIDGE.NotifyMaintenanceAlertsChanged(_totalAlertsCollection.Count, _criticalAlertsCollection.Count > 0);
        }
    }
}
