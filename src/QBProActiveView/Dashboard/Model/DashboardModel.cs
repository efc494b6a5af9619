/*
 * Keeps one shared set of alert lists for the maintenance dashboard: urgent, important and a
 * combined total. Full refreshes clear the lists and rebuild them from a list of alert IDs. Single
 * additions and removals of the conflict-resolution alert are instead handed to delegates that a
 * view model wires in, together with the action to run on each item. After every change it runs
 * UpdateAlertsCountCommand and reports the total count, and whether any urgent alert exists,
 * through FEATURESBRIDGE.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Linq;
using ManagedCommon.BusienssObjects;
using ManagedCommon.Commands;
using QBProActiveView.AlertTemplates;
using System.Collections.Generic;
using QBProActiveView.AlertsEngine;
using System.Windows.Controls;
using ManagedCommon.Utils.Tracing;
using System.Collections;
using ManagedCommon.Utils;
using System.Xml.Serialization;
namespace QBProActiveView.DashBoard.Model
{
    /// <summary>
    /// Raises property-change notifications through BusinessBase when a whole collection or the
    /// conflict text is replaced through its property.
    /// </summary>
    public class DashboardModel : BusinessBase
    {
        /// <summary>
        /// Private, so instances come only from GetDashboardModel; the conflict text starts empty,
        /// so the first ClearAlertsList adds no conflict alert.
        /// </summary>
        private DashboardModel()
        {
            _urgentAlertsCollection = new ObservableCollection<AlertTemplateItem>();
            _importantAlertsCollection = new ObservableCollection<AlertTemplateItem>();
            _totalAlertsCollection = new ObservableCollection<AlertTemplateItem>();
            _conflictToolText = string.Empty;
        }

        /// <summary>
        /// Assigned from outside and run after each change so counts shown elsewhere are
        /// recalculated; while it is null the model just skips that step.
        /// </summary>
        public ICommand UpdateAlertsCountCommand { get; set; }

        private ObservableCollection<AlertTemplateItem> _urgentAlertsCollection;
        private ObservableCollection<AlertTemplateItem> _importantAlertsCollection;

        private string _conflictToolText;
        private ObservableCollection<AlertTemplateItem> _totalAlertsCollection;
        /// <summary>
        /// The single shared instance handed out by GetDashboardModel.
        /// </summary>
        private static DashboardModel _dashboardModel;
        /// <summary>
        /// Plain storage with no change notification, unlike the other properties.
        /// </summary>
        private string _lastSyncStartTimeStamp;

        /// <summary>
        /// Creates the instance on first call; if the constructor throws, null is returned and the
        /// next call tries again.
        /// </summary>
        public static DashboardModel GetDashboardModel()
        {
            if (_dashboardModel == null)
            {
                try
                {
                    _dashboardModel = new DashboardModel();
                }
                catch (Exception)
                {
                    _dashboardModel = null;
                }
            }
            return _dashboardModel;
        }

        public string ConflictToolText
        {
            get { return _conflictToolText; }
            set
            {
                _conflictToolText = value;
                NotifyPropertyChanged("ConflictToolText");
            }
        }

        public ObservableCollection<AlertTemplateItem> ImportantAlertsCollection
        {
            get { return _importantAlertsCollection; }
            set
            {
                _importantAlertsCollection = value;
                NotifyPropertyChanged("ImportantAlertsCollection");
            }
        }

        public ObservableCollection<AlertTemplateItem> UrgentAlertsCollection
        {
            get { return _urgentAlertsCollection; }
            set
            {
                _urgentAlertsCollection = value;
                NotifyPropertyChanged("UrgentAlertsCollection");
            }
        }

        public ObservableCollection<AlertTemplateItem> TotalAlertsCollection
        {
            get { return _totalAlertsCollection; }
            set
            {
                _totalAlertsCollection = value;
                NotifyPropertyChanged("TotalAlertsCollection");
            }
        }

        public string LastSyncStartTimeStamp
        {
            get { return _lastSyncStartTimeStamp; }
            set { _lastSyncStartTimeStamp = value; }
        }


        /// <summary>
        /// Full rebuild: adds the online-backup alert when a backup error exists, clears every
        /// list, adds each listed alert, refreshes counts, then notifies the bridge.
        /// </summary>
        public void RefreshAlertListBeforeDisplaying(List<string> alertIDList)
        {

            if (!string.IsNullOrEmpty(GetOnlineBackupError()))
            {
                // Appends to the caller's own list, so the caller sees the extra ID after this
                // returns.
                alertIDList.Add(AlertIDs.kstrQBIDPAlert);
            }

            ClearAlertsList();

            AddAlertsFromList(alertIDList);
                        
            LaunchUpdateAlertsCountCommand();

            FEATURESBRIDGE.NotifyMaintenanceAlertsChanged(_totalAlertsCollection.Count, _urgentAlertsCollection.Count > 0);
        }

        /// <summary>
        /// Each ID is built and added on its own; if one throws, its stack trace is logged and the
        /// loop goes on with the next ID.
        /// </summary>
        private void AddAlertsFromList(List<string> alertIDList)
        {
            foreach (string alertID in alertIDList)
            {
                try
                {
                    AlertTemplateItem alertItemModel = new AlertTemplateItem();
                    AlertReaderFactory.AssignAlertItem(alertID, alertItemModel);
                    AddNewAlertIntoMaintenanceCenter(alertItemModel);
                }
                catch (Exception ex)
                {
                    TraceMessage.Error("DashboardModel Error: " + ex.StackTrace);
                }
            }
        }

        public string GetOnlineBackupError()
        {
            return IDPAlertConfigReader.GetOnlineBackupError();
        }

        /// <summary>
        /// Only conflictToolText decides what happens: empty or null removes the conflict alert,
        /// anything else adds it.
        /// </summary>
        public void SetConflictResolutionToolInfo(string conflictMessage, string conflictToolUrl,
                                                    string conflictToolText, int linkAction,
                                                    int showTabIcon)
        {
            // Stored before the branch so ClearAlertsList can put the conflict alert back on every
            // later full refresh; written to the field, so no ConflictToolText notification is
            // raised here.
            _conflictToolText = conflictToolText;
            if (string.IsNullOrEmpty(conflictToolText))
            {
                RemoveAlertWithThisID(AlertIDs.kstrQBConflictResolution);
            }
            else
            {
                AddConflictResolutionAlert();
            }
        }

        /// <summary>
        /// Without an add delegate nothing is added now, but the stored text still makes the next
        /// full refresh include the alert.
        /// </summary>
        private void AddConflictResolutionAlert()
        {
            if (addNewAlertsAndRefreshUIDelegate != null)
            {
                AlertTemplateItem alertItemModel = new AlertTemplateItem();
                AlertReaderFactory.AssignAlertItem(AlertIDs.kstrQBConflictResolution, alertItemModel);
                Collection<AlertTemplateItem> newAlerts = new Collection<AlertTemplateItem>();
                newAlerts.Add(alertItemModel);
                // The model does not touch its lists here; it passes the add-and-notify action
                // plus the one-item collection to whatever was wired in.
                addNewAlertsAndRefreshUIDelegate(AddNewAlertIntoMaintenanceCenterAndNotifyListeners, newAlerts);
            }
        }


        /// <summary>
        /// Passed as the per-item action for additions: counts and bridge notification follow the
        /// add so both see the new totals.
        /// </summary>
        private void AddNewAlertIntoMaintenanceCenterAndNotifyListeners(AlertTemplateItem inNewAlert)
        {


            AddNewAlertIntoMaintenanceCenter(inNewAlert);
            LaunchUpdateAlertsCountCommand();
            FEATURESBRIDGE.NotifyMaintenanceAlertsChanged(_totalAlertsCollection.Count, _urgentAlertsCollection.Count > 0);
        }

        /// <summary>
        /// Skips any alert whose ID is already in the total list, so duplicates never appear.
        /// "Critical" (any case) goes to urgent, every other Type to important, and every added
        /// item also goes to total, so total count equals urgent plus important.
        /// </summary>
        private void AddNewAlertIntoMaintenanceCenter(AlertTemplateItem inNewAlert)
        {
            // Check if the alert already exists in the collection
            if (TotalAlertsCollection.Where(i => i.ID == inNewAlert.ID).Count() <= 0)
            {
                if (String.Equals(inNewAlert.Type, "Critical", StringComparison.OrdinalIgnoreCase))
                {
                    _urgentAlertsCollection.Add(inNewAlert);
                }
                else
                {
                    _importantAlertsCollection.Add(inNewAlert);
                }
                _totalAlertsCollection.Add(inNewAlert);
            }

        }

        /// <summary>
        /// Does nothing when no delete delegate is wired or no alert has this ID; only the first
        /// match is passed on, and the duplicate check on add keeps IDs unique.
        /// </summary>
        private void RemoveAlertWithThisID(string alertID)
        {
            if (deleteAlertsAndRefreshUIDelegate != null)
            {
                IEnumerable<AlertTemplateItem> removeItems = TotalAlertsCollection.Where(i => i.ID == alertID);
                if (removeItems.Count() <= 0)
                {
                    return;
                }
                Collection<AlertTemplateItem> deletedAlerts = new Collection<AlertTemplateItem>();
                deletedAlerts.Add(removeItems.First<AlertTemplateItem>());
                deleteAlertsAndRefreshUIDelegate(RemoveAlertFromMaintenanceCenterAndNotifyListeners, deletedAlerts);
            }
        }


        /// <summary>
        /// Internal so the view model's dismiss can call it directly; also used as the per-item
        /// action for deletions.
        /// </summary>
        internal void RemoveAlertFromMaintenanceCenterAndNotifyListeners(AlertTemplateItem removedItem)
        {
            RemoveAlertFromMaintenanceCenter(removedItem);
            FEATURESBRIDGE.NotifyMaintenanceAlertsChanged(_totalAlertsCollection.Count, _urgentAlertsCollection.Count > 0);
        }

        /// <summary>
        /// Each list is checked separately, since an item sits in total and in exactly one of
        /// urgent or important.
        /// </summary>
        private void RemoveAlertFromMaintenanceCenter(AlertTemplateItem removedItem)
        {
            if (ImportantAlertsCollection.Contains(removedItem))
            {
                _importantAlertsCollection.Remove(removedItem);
            }

            if (UrgentAlertsCollection.Contains(removedItem))
            {
                _urgentAlertsCollection.Remove(removedItem);
            }

            if (TotalAlertsCollection.Contains(removedItem))
            {
                _totalAlertsCollection.Remove(removedItem);
                // Counts are refreshed only when the item was actually in the total list.
                LaunchUpdateAlertsCountCommand();
            }
        }




        /// <summary>
        /// Empties all three lists, then re-adds the conflict alert while conflict text is stored,
        /// so a full refresh never drops it.
        /// </summary>
        private void ClearAlertsList()
        {
            _importantAlertsCollection.Clear();
            _urgentAlertsCollection.Clear();
            _totalAlertsCollection.Clear();
            // Repopulate the conflict alert if the conflict resolution text is not empty
            if (!string.IsNullOrEmpty(_conflictToolText))
            {
                AlertTemplateItem alertItemModel = new AlertTemplateItem();
                AlertReaderFactory.AssignAlertItem(AlertIDs.kstrQBConflictResolution, alertItemModel);                
                AddNewAlertIntoMaintenanceCenter(alertItemModel);
            }
        }

        /// <summary>
        /// Null parameter: the command bound by the view model ignores it.
        /// </summary>
        private void LaunchUpdateAlertsCountCommand()
        {
            if (UpdateAlertsCountCommand != null)
            {
                UpdateAlertsCountCommand.Execute(null);
            }
        }
       

        /// <summary>
        /// Same rebuild as RefreshAlertListBeforeDisplaying, but without the online-backup check,
        /// so the given list is not modified.
        /// </summary>
        public void RefreshAlertsListAfterQbProactiveProcess(List<string> alertIDList)
        {
            ClearAlertsList();

            AddAlertsFromList(alertIDList);
                        
            LaunchUpdateAlertsCountCommand();

            FEATURESBRIDGE.NotifyMaintenanceAlertsChanged(_totalAlertsCollection.Count, _urgentAlertsCollection.Count > 0);
        }
        /// <summary>
        /// Receives the action to apply to each item and the items themselves; the add and delete
        /// variants share this shape.
        /// </summary>
        public delegate void AddNewAlertsAndRefreshUIDelegate(Action<AlertTemplateItem> addAlertIntoCollection, Collection<AlertTemplateItem> newAlerts);
        public delegate void DeleteAlertsAndRefreshUIDelegate(Action<AlertTemplateItem> deleteAlertFromCollection, Collection<AlertTemplateItem> deletedAlerts);
        public AddNewAlertsAndRefreshUIDelegate addNewAlertsAndRefreshUIDelegate;
        public DeleteAlertsAndRefreshUIDelegate deleteAlertsAndRefreshUIDelegate;

    }
}
