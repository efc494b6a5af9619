/*
 * Sets an alert item's type according to whether the app runs in multi-user mode, after the base
 * reader has filled the item.
 */
using System;
using QBProActiveView.AlertsEngine;
using ManagedCommon.Utils.Tracing;

namespace QBProActiveView.AlertTemplates
{
    internal class QBRecMemoryAlertConfigReader : CommonAlertConfigReader
    {
        public QBRecMemoryAlertConfigReader(QBProactiveAlert currAlert, AlertTemplateItem alertItem)
            : base(currAlert, alertItem)
        {
            alertItem.Type = currAlert.SingleUserType;
            // The single-user type is the default, and multi-user mode overrides it.
            if (AlertsGenerator.IsMultiUserMode)
            {
                alertItem.Type = currAlert.MultiUserType;
            }
        }
    }
}
