// Stand-in for QuickBooks' ManagedCommon library: the error trace.
using System.Diagnostics;

namespace ManagedCommon.Utils.Tracing
{
    public static class TraceMessage
    {
        /// <summary>
        /// Writes the message to the trace as an error.
        /// </summary>
        public static void Error(string message)
        {
            Trace.TraceError(message);
        }
    }
}
