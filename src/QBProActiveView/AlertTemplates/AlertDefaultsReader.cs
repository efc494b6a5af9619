/*
 * Supplies a built-in alert configuration for when no external one is available. An XML text
 * embedded in the class is deserialized into a QBProactive object, which is kept in a static field
 * and handed out through GetProActiveConfiguration. A single instance is created lazily by
 * Instance, and its private constructor does the first deserialization, so the configuration
 * exists as soon as the instance does. AlertReaderFactory turns to this reader only when creating
 * AlertTemplateReader throws. AssignAlertItem then looks up alerts by ID in whatever configuration
 * the chosen reader returns.
 */
namespace QBProActiveView.AlertTemplates
{
    using Microsoft.Win32;
    using System;
    using System.Xml.Serialization;
    using QBProActiveView;

    /// <summary>
    /// Implements IAlertReader, so callers can use it in place of the file-backed
    /// AlertTemplateReader. Its constructor is private, so Instance is the only way to obtain an
    /// object.
    /// </summary>
    internal class AlertDefaultsReader : IAlertReader
    {
        /// <summary>
        /// The one shared instance, null until Instance first succeeds; once set, it is never
        /// replaced.
        /// </summary>
        private static AlertDefaultsReader _alertDefaultReader;
        #region "Variable"
        /// <summary>
        /// Default configuration text parsed by RefreshConfiguration. The root holds the feature
        /// state, a trigger interval, call drivers that group alert IDs, and one Alert element per
        /// alert, whose ID AssignAlertItem matches ignoring case. An empty element, such as
        /// RemindLaterBtnText of qb_recommended_memory, reaches CommonAlertConfigReader as an empty
        /// string when deserialized that way, and it then sets that button to "Hidden". The {0} in
        /// the qb_conflict_resolution body is filled by ConflictResolutionConfigReader through
        /// string.Format, so any other brace added to that body would make the call throw a
        /// FormatException.
        /// </summary>
        private static string proActiveConfiguration =
@"<?xml version=""1.0""?>
<QBProactive>
  <QBProActiveState>on</QBProActiveState>
  <!-- Trigger Interval is in Minutes -->
  <QBProActiveTriggerInterval>720</QBProActiveTriggerInterval>
  <!-- Call Driver Details -->
  <QBProActiveCallDrivers>
    <QBProActiveCallDriver>
      <ID>performance</ID>
      <CallDriverState>on</CallDriverState>
      <Alerts>
        <Alert>qb_memory_usage</Alert>
        <Alert>qb_recommended_memory</Alert>
        <Alert>low_install_disk_space</Alert>
      </Alerts>
    </QBProActiveCallDriver>
    <QBProActiveCallDriver>
      <ID>hosting</ID>
      <CallDriverState>off</CallDriverState>
      <Alerts>
      </Alerts>
    </QBProActiveCallDriver>
	<QBProActiveCallDriver>
      <ID>sync_idp</ID>
      <CallDriverState>on</CallDriverState>
      <Alerts>
		<Alert>qb_sync_status</Alert>
		<Alert>qb_conflict_resolution</Alert>
		<Alert>qb_olb_backup_status</Alert>
      </Alerts>
    </QBProActiveCallDriver>
  </QBProActiveCallDrivers>
  <!-- Alerts Description -->
  <QBProactiveAlerts>
    <Alert>
      <ID>qb_memory_usage</ID>
      <AlertState>on</AlertState>
      <!-- The threshold is in KB. If usage is more than the below threshold, the alert will be triggered -->
      <Threshold>900000</Threshold>
      <DialogTitle>Please Restart QuickBooks</DialogTitle>
      <Type>Critical</Type>
      <Header>Want QuickBooks to work faster? Try restarting.</Header>
      <Body>QuickBooks is running slowly and needs to be restarted. Click 'Restart QuickBooks' to restart now.</Body>
      <AdditionalContentLink></AdditionalContentLink>
      <AdditionalContentLinkText></AdditionalContentLinkText>
      <ActionButtonText>Restart QuickBooks</ActionButtonText>
      <Action>qbw:qb_memory_usage</Action>
      <IgnoreBtnText>Ignore</IgnoreBtnText>
      <RemindLaterBtnText>Remind me later</RemindLaterBtnText>
      <RemindMeLaterInterval>12</RemindMeLaterInterval>
      <DialogMinHeight>165</DialogMinHeight>
      <ShowPopup>yes</ShowPopup>
    </Alert>
    <Alert>
      <ID>qb_recommended_memory</ID>
      <AlertState>on</AlertState>
      <!-- The threshold is in MB. If installed memory is less than the below threshold, the alert will be triggered -->
      <MultiUserThreshold>2000</MultiUserThreshold>
      <SingleUserThreshold>1000</SingleUserThreshold>
      <DialogTitle>Maintenance Alert</DialogTitle>
      <MultiUserType>Critical</MultiUserType>
      <SingleUserType>NonCritical</SingleUserType>
      <Header>Want QuickBooks to work faster? Install more memory.</Header>
      <Body>QuickBooks doesn't have enough memory to work effectively. Click 'Learn More' to find out what you can do.</Body>
      <AdditionalContentLinkText></AdditionalContentLinkText>
      <AdditionalContentLink></AdditionalContentLink>
      <ActionButtonText>Learn More</ActionButtonText>
      <Action>https://help.vendor.example/Support/Articles/HOW20420</Action>
      <IgnoreBtnText>Cancel</IgnoreBtnText>
      <RemindLaterBtnText></RemindLaterBtnText>
      <RemindMeLaterInterval>12</RemindMeLaterInterval>
      <DialogMinHeight>165</DialogMinHeight>
      <ShowPopup>yes</ShowPopup>
    </Alert>
    <Alert>
      <ID>low_install_disk_space</ID>
      <AlertState>on</AlertState>
      <!-- The threshold is in % percentage. If the available system drive space is less than the below threshold, the alert will be triggered -->
      <Threshold>15</Threshold>
      <DialogTitle>Maintenance Alert</DialogTitle>
      <Type>Critical</Type>
      <Header>Want QuickBooks to work faster? Free some hard drive space.</Header>
      <Body>QuickBooks is running slowly because your hard drive doesn't have enough free space. Click 'Learn More' to find out what you can do.</Body>
      <AdditionalContentLinkText></AdditionalContentLinkText>
      <AdditionalContentLink></AdditionalContentLink>
      <ActionButtonText>Learn More</ActionButtonText>
      <Action>https://help.vendor.example/Support/Articles/HOW20421</Action>
      <IgnoreBtnText>Ignore</IgnoreBtnText>
      <RemindLaterBtnText>Remind me later</RemindLaterBtnText>
      <RemindMeLaterInterval>12</RemindMeLaterInterval>
      <DialogMinHeight>165</DialogMinHeight>
      <ShowPopup>yes</ShowPopup>
    </Alert>
	<Alert>
      <ID>qb_sync_status</ID>
      <AlertState>on</AlertState>
      <Threshold></Threshold>
      <DialogTitle></DialogTitle>
      <Type>Critical</Type>
      <Header>Last Sync Failed.</Header>
      <Body></Body>
      <AdditionalContentLinkText></AdditionalContentLinkText>
      <AdditionalContentLink></AdditionalContentLink>
      <ActionButtonText>Open Sync Manager</ActionButtonText>
      <Action>qbw:syncmgr_shortcut?CmdType=SyncStatus</Action>
      <IgnoreBtnText></IgnoreBtnText>
      <RemindLaterBtnText></RemindLaterBtnText>
      <RemindMeLaterInterval></RemindMeLaterInterval>
      <DialogMinHeight></DialogMinHeight>
      <ShowPopup></ShowPopup>
    </Alert>
	<Alert>
      <ID>qb_conflict_resolution</ID>
      <AlertState>on</AlertState>
      <Threshold></Threshold>
      <DialogTitle></DialogTitle>
      <Type>Critical</Type>
      <Header>Problem syncing.</Header>
      <Body>Sync-related issues were detected during the last sync {0}. Click Troubleshoot to see and resolve the issues.</Body>
      <AdditionalContentLinkText></AdditionalContentLinkText>
      <AdditionalContentLink></AdditionalContentLink>
      <ActionButtonText>Troubleshoot</ActionButtonText>
      <Action>qbw:open_conflict_res_tool</Action>
      <IgnoreBtnText></IgnoreBtnText>
      <RemindLaterBtnText></RemindLaterBtnText>
      <RemindMeLaterInterval></RemindMeLaterInterval>
      <DialogMinHeight></DialogMinHeight>
      <ShowPopup></ShowPopup>
    </Alert>
	<Alert>
      <ID>qb_olb_backup_status</ID>
      <AlertState>on</AlertState>
      <Threshold></Threshold>
      <DialogTitle></DialogTitle>
      <Type>Critical</Type>
	  <Header>Open Online backup.</Header>
      <BackupFailedHeader>Last attempted online backup failed.</BackupFailedHeader>
	  <BackupRetryHeader>Last online backup failed, automatically retrying.</BackupRetryHeader>
	  <BackupErrorHeader>Last attempted online backup had errors.</BackupErrorHeader>
	  <BackupOneDayOldHeader>Last backup a day old.</BackupOneDayOldHeader>
	  <BackupDaysOldHeader>Last backup {0} days old.</BackupDaysOldHeader>
	  <BackupTooOldHeader>Last online backup over 72 hours old.</BackupTooOldHeader>
	  <BackupReLoginHeader>Backup credentials expired. Re-login required.</BackupReLoginHeader>
	  <BackupExpiredHeader>Online backup subscription expired.</BackupExpiredHeader>	  
	  <Body>Open your online backup program.</Body>
      <BackupFailedBody>Last attempted online backup failed. Check your backup status for additional information.</BackupFailedBody>
	  <BackupRetryBody>Last online backup attempt failed.  This may be due to network reasons. A backup has been automatically rescheduled to try again.</BackupRetryBody>
	  <BackupErrorBody>Last attempted online backup had errors. Check your backup status for additional information.</BackupErrorBody>
	  <BackupOneDayOldBody>Your last successful online backup is over a day old. We recommend you backup your data soon to protect your latest changes.</BackupOneDayOldBody>
	  <BackupDaysOldBody>Your last successful online backup is {0} days old. We recommend you backup your data soon to protect your latest changes.</BackupDaysOldBody>
	  <BackupTooOldBody>Your last successful online backup is very old. We recommend you backup your data soon to protect your latest changes.</BackupTooOldBody>
	  <BackupReLoginBody>Your online backup session has expired. Login again to re-establish daily backups.</BackupReLoginBody>
	  <BackupExpiredBody>Your subscription to the Data Protect online backup service has expired or cancelled within the last 30 days. Reactivating the service now will recover from where your last backup left off.</BackupExpiredBody>	  
      <AdditionalContentLinkText></AdditionalContentLinkText>
      <AdditionalContentLink></AdditionalContentLink>
      <ActionButtonText>Open Online Backup</ActionButtonText>	  
      <OLBUOpenActionButtonText>Open Online Backup</OLBUOpenActionButtonText>
      <OLBULoginActionButtonText>Login to Online Backup</OLBULoginActionButtonText>
      <OLBUSetupActionButtonText>Setup Online Backup</OLBUSetupActionButtonText>
	  <Action>qbw:olbu_openolbu</Action>
      <OLBUOpenAction>qbw:olbu_openolbu</OLBUOpenAction>
	  <OLBULoginAction>qbw:olbu_login</OLBULoginAction>
	  <OLBUSetupAction>qbw:olbu_setup</OLBUSetupAction>
      <IgnoreBtnText></IgnoreBtnText>
      <RemindLaterBtnText></RemindLaterBtnText>
      <RemindMeLaterInterval></RemindMeLaterInterval>
      <DialogMinHeight></DialogMinHeight>
      <ShowPopup></ShowPopup>
    </Alert>
  </QBProactiveAlerts>
</QBProactive>";
        #endregion

        /// <summary>
        /// Holds the Proactive Props Configuration
        /// </summary>
        private static QBProactive qbProActiveConfiguration;

        /// <summary>
        /// Static, so one configuration is shared by the whole class. A value set here is what
        /// GetProActiveConfiguration returns until RefreshConfiguration replaces it with a fresh
        /// parse of the embedded text.
        /// </summary>
        public static QBProactive QbProActiveConfiguration
        {
            get
            {
                return qbProActiveConfiguration;
            }
            set
            {
                qbProActiveConfiguration = value;
            }
        }

        /// <summary>
        /// Instance-level access required by IAlertReader. It only exposes the static
        /// configuration, so every caller gets the same object and sees any change made to it.
        /// </summary>
        public QBProactive GetProActiveConfiguration()
        {
            return QbProActiveConfiguration;
        }

        /// <summary>
        /// Alert Problem Reader Constructor
        /// </summary>
        private AlertDefaultsReader()
        {
            // Parsing here means the configuration is loaded before Instance ever returns the
            // object. If the parser throws, the exception leaves Instance and the shared instance
            // stays null.
            this.RefreshConfiguration();
        }

        /// <summary>
        /// Reload configuration file.
        /// </summary>
        public void RefreshConfiguration()
        {
            // Builds a new QBProactive from the constant embedded text on each call. Each call
            // therefore yields the same content and replaces the stored object, including one
            // assigned through QbProActiveConfiguration.
            qbProActiveConfiguration = ManagedCommon.Utils.XmlParser.GetXmlDeserializedObject<QBProactive>(proActiveConfiguration);
        }

        /// <summary>
        /// Lock object that guards creation of the single instance in Instance.
        /// </summary>
        private static object _syncObject = new object();

        /// <summary>
        /// Lazily creates the shared reader with double-checked locking. The unlocked null test
        /// spares later calls from taking the lock. The second test inside the lock stops two
        /// threads that both saw null from each constructing a reader.
        /// </summary>
        public static AlertDefaultsReader Instance()
        {            
            if (_alertDefaultReader == null)
            {
                lock (_syncObject)
                {
                    if (_alertDefaultReader == null)
                    {
                        _alertDefaultReader = new AlertDefaultsReader();
                    }
                }
            }
            // After the first successful construction, every call returns that same object.
            return _alertDefaultReader;
        }       
    }
}
