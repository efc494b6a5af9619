/*
 * Picks the alert configuration source and copies one alert's settings into a display item.
 * GetAlertReader prefers the file-backed AlertTemplateReader, falls back to the built-in
 * AlertDefaultsReader if creating it throws, and caches whichever it got. AssignAlertItem finds
 * the alert by ID in that reader's configuration and passes it to a reader class chosen by ID,
 * whose constructor works on the given AlertTemplateItem.
 */
namespace QBProActiveView.AlertTemplates
{
    using ManagedCommon.Utils.Tracing;
    using System;

    public class AlertReaderFactory
    {
        private static IAlertReader _alertReader;

        public static IAlertReader GetAlertReader()
        {
            // The reader is chosen only once. After a fallback to the defaults, the cached value
            // is non-null, so the configuration file is not tried again while this static state
            // lives.
            if (_alertReader == null)
            {
                try
                {
                    _alertReader = AlertTemplateReader.Instance();
                }
                catch (Exception ex)
                {
                    TraceMessage.Error(ex.Message);
                    _alertReader = AlertDefaultsReader.Instance();
                }
            }
            return _alertReader;
        }

        internal static void AssignAlertItem(string alert, AlertTemplateItem alertItem)
        {
            
            // Only the first alert whose ID matches, ignoring case, is used, because every case
            // returns. With no match, alertItem is left unchanged.
            foreach (QBProactiveAlert currAlert in GetAlertReader().GetProActiveConfiguration().QBProactiveAlerts)
            {
                if (string.Equals(alert, currAlert.ID, StringComparison.OrdinalIgnoreCase))
                {
                    // The lowered ID is compared with the AlertIDs constants, so a constant
                    // matches only if it is itself lower case. The reader objects are discarded;
                    // only what their constructors do counts.
                    switch (alert.ToLowerInvariant())
                    {
                        case AlertIDs.kstrQBRecommendedMemoryAlert:
                            new QBRecMemoryAlertConfigReader(currAlert, alertItem);
                            return;
                        case AlertIDs.kstrQBIDPAlert:
                            new IDPAlertConfigReader(currAlert, alertItem);
                            return;
                        case AlertIDs.kstrQBConflictResolution:
                            new ConflictResolutionConfigReader(currAlert, alertItem);
                            return;
                        default:
                            new CommonAlertConfigReader(currAlert, alertItem);
                            return;
                    }
                }
            }
            
        }

    }

    public class AlertTemplateItem
    {
        public string ID { get; set; }
        public string State { get; set; }
        public string Type { get; set; }
        public string AlertCategory { get; set; }
        public string DialogTitle { get; set; }
        public string Header { get; set; }
        public string Body { get; set; }
        public string AdditionalContentLinkText { get; set; }
        public string AdditionalContentLinkTextVisibility { get; set; }
        public string AdditionalContentLink { get; set; }
        public string ActionButtonText { get; set; }
        public string Action { get; set; }
        public string IgnoreButtonText { get; set; }
        public string IgnoreButtonVisibility { get; set; }
        public string RemindLaterButtonText { get; set; }
        public string RemindLaterButtonVisibility { get; set; }
    }
    public class ComplianceAlertTemplateItem : AlertTemplateItem
    {
        public System.Collections.Generic.List<QBProActiveView.Alerts.Model.ProtocolEnforcementErrorCategory> ErrorsList
        {
            get { return _errorsList; }
            set { _errorsList = value; }
        }

        /// <summary>
        /// Starts as an empty list, so ErrorsList is never null unless null is assigned.
        /// </summary>
        private System.Collections.Generic.List<QBProActiveView.Alerts.Model.ProtocolEnforcementErrorCategory>
            _errorsList = new System.Collections.Generic.List<QBProActiveView.Alerts.Model.ProtocolEnforcementErrorCategory>();
    }
}
