// Stand-in for QuickBooks' ManagedCommon library: the channel that hands a qbw: command or a URL to the running
// QuickBooks. There is no QuickBooks here, so each call is written as one line to standard output.
using System;

namespace ManagedCommon.Utils
{
    public class ProxyToQb
    {
        /// <summary>
        /// Hands a qbw: command to QuickBooks.
        /// </summary>
        public void ExecQBCommand(string command)
        {
            Console.WriteLine("ExecQBCommand(" + command + ")");
        }

        /// <summary>
        /// Opens the URL in QuickBooks' browser.
        /// </summary>
        public void LaunchQBBrowser(string url)
        {
            Console.WriteLine("LaunchQBBrowser(" + url + ")");
        }
    }
}
