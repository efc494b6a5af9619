/*
 * The base constructor fills the common fields first; then Body is replaced by formatting the
 * configured text with the dashboard's last sync start time as {0}.
 */
namespace QBProActiveView.AlertTemplates
{
    class ConflictResolutionConfigReader : CommonAlertConfigReader
    {
        public ConflictResolutionConfigReader(QBProactiveAlert currAlert, AlertTemplateItem alertItem) : base(currAlert, alertItem)
        {
            alertItem.Body = string.Format(currAlert.Body, DashBoard.Model.DashboardModel.GetDashboardModel().LastSyncStartTimeStamp);
        }
    }
}
