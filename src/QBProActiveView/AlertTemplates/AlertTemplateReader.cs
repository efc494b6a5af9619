/*
 * Loads the alert configuration from a file whose path comes from
 * FEATURESBRIDGE.GetAlertConfigPath. The file holds Base64 text, which is decoded to bytes, turned
 * into a string with Encoding.Default and deserialized into a QBProactive kept in a static field.
 * A single instance is created on demand by Instance. Any loading failure is logged and thrown out
 * of the constructor, and AlertReaderFactory catches it to fall back to AlertDefaultsReader.
 */
namespace QBProActiveView.AlertTemplates
{
    using System.Xml;
    using System.Text;
    using ManagedCommon.Utils.Tracing;
    using System.IO;
    using System;
    using System.Xml.Serialization;

    public class AlertTemplateReader : IAlertReader
    {
        private static AlertTemplateReader _alertTemplateReader;
        private XmlDocument _alertConfigXmlDoc = new XmlDocument();
        private static string _alertConfigurationPath;

        /// <summary>
        /// Holds the Proactive Props Configuration
        /// </summary>
        private static QBProactive qbProActiveConfiguration;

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

        public QBProactive GetProActiveConfiguration()
        {
            return QbProActiveConfiguration;
        }

        /// <summary>
        /// Alert Problem Reader Constructor
        /// </summary>
        private AlertTemplateReader()
        {
            RefreshConfiguration();
        }

        private static object _syncObject = new object();

        public static AlertTemplateReader Instance()
        {
            if (_alertTemplateReader == null)
            {
                lock (_syncObject)
                {
                    if (_alertTemplateReader == null)
                    {
                        // If construction throws, the exception leaves Instance and
                        // _alertTemplateReader stays null, so a later call tries again.
                        try
                        {
                            _alertTemplateReader = new AlertTemplateReader();
                        }
                        catch (Exception tEx)
                        {
                            throw tEx;
                        }
                    }
                }
            }
            return _alertTemplateReader;
        }

        /// <summary>
        /// Reload configuration file.
        /// </summary>
        public void RefreshConfiguration()
        {
            _alertConfigurationPath = QBProActiveView.AlertsEngine.FEATURESBRIDGE.GetAlertConfigPath();
            // An empty path and a missing file each raise a plain Exception, which reaches
            // Instance's callers the same way a parse failure does.
            if (string.IsNullOrEmpty(_alertConfigurationPath))
            {
                var msg = "Maintenance alert configuration file path is NULL or empty.";
                TraceMessage.Error(msg);
                throw new Exception(msg);
            }
            else if (!File.Exists(_alertConfigurationPath))
            {
                var msg = "Maintenance alert configuration file doesn't exist.";
                TraceMessage.Error(msg);
                throw new Exception(msg);
            }

            try
            {
                // The whole file must be valid Base64, or this throws a FormatException. The
                // decoded bytes are read back with Encoding.Default, whose code page depends on
                // the machine and runtime.
                byte[] alertConfigData = Convert.FromBase64String(File.ReadAllText(_alertConfigurationPath));
                // The stored configuration is replaced only after decoding and parsing both
                // succeed, so a failed refresh keeps the previous one.
                QbProActiveConfiguration = ManagedCommon.Utils.XmlParser.GetXmlDeserializedObject<QBProactive>(Encoding.Default.GetString(alertConfigData));
            }
            catch(Exception te)
            {
                TraceMessage.Error("RefreshConfiguration Error: " + te.StackTrace);
                throw te;
            }
            
        }
    }
}
