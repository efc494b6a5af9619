/*
 * Copies one configured alert's text and actions into an AlertTemplateItem inside its constructor,
 * and sets each optional control's visibility from whether its text is empty.
 */
namespace QBProActiveView.AlertTemplates
{
    internal class CommonAlertConfigReader
    {
        public CommonAlertConfigReader(QBProactiveAlert currAlert, AlertTemplateItem alertItem)
        {
            alertItem.ID = currAlert.ID;
            alertItem.Type = currAlert.Type;
            alertItem.AlertCategory = currAlert.AlertCategory;
            alertItem.Header = currAlert.Header;
            alertItem.Body = currAlert.Body;
            alertItem.Action = currAlert.Action;
            alertItem.ActionButtonText = currAlert.ActionButtonText;
            alertItem.AdditionalContentLinkText = currAlert.AdditionalContentLinkText;
            // Only an exactly empty string gives "Hidden"; null gives "Visible". For example,
            // IgnoreBtnText "Cancel" yields "Visible", while an empty RemindLaterBtnText yields
            // "Hidden". State and DialogTitle are not copied.
            alertItem.AdditionalContentLinkTextVisibility = currAlert.AdditionalContentLinkText == string.Empty ? "Hidden" : "Visible";
            alertItem.AdditionalContentLink = currAlert.AdditionalContentLink;
            alertItem.IgnoreButtonText = currAlert.IgnoreBtnText;
            alertItem.IgnoreButtonVisibility = currAlert.IgnoreBtnText == string.Empty ? "Hidden" : "Visible";
            alertItem.RemindLaterButtonText = currAlert.RemindLaterBtnText;
            alertItem.RemindLaterButtonVisibility = currAlert.RemindLaterBtnText == string.Empty ? "Hidden" : "Visible";
        }
    }
}
