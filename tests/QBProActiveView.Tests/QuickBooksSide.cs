using System;
using System.Collections.Generic;
using System.IO;

namespace QBProActiveView.Tests
{
    /// <summary>
    /// Plays QuickBooks' side for a test: sets the FeaturesBridge stand-in's environment variables and gives back
    /// the old values when disposed, and captures what the library hands to QuickBooks through ProxyToQb.
    /// </summary>
    internal sealed class QuickBooksSide : IDisposable
    {
        private readonly Dictionary<string, string> _previousValues = new Dictionary<string, string>();

        public QuickBooksSide Set(string name, string value)
        {
            // Only the value before the first Set of a name is kept, so setting it twice still
            // restores the original.
            if (!_previousValues.ContainsKey(name))
            {
                _previousValues[name] = Environment.GetEnvironmentVariable(name);
            }
            Environment.SetEnvironmentVariable(name, value);
            return this;
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, string> previous in _previousValues)
            {
                // A name that had no value gets null back, which removes the variable.
                Environment.SetEnvironmentVariable(previous.Key, previous.Value);
            }
        }

        public static string CaptureOutput(Action action)
        {
            TextWriter original = Console.Out;
            StringWriter writer = new StringWriter();
            // This swaps the console for the whole process. It is restored in finally even if the
            // action throws.
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(original);
            }
            return writer.ToString();
        }
    }
}
