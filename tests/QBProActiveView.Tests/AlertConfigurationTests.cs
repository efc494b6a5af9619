/*
 * Checks how the alert configuration is chosen. With no config path set, the factory hands out a
 * defaults reader holding six alerts and the template reader refuses to build. Once the path names
 * an encoded XML file, the template reader loads it. A later refresh against a missing file
 * throws, and the factory's result stays the same.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using QBProActiveView.AlertTemplates;
using Xunit;

namespace QBProActiveView.Tests
{
    [Collection("QuickBooks")]
    public class AlertConfigurationTests
    {
        [Fact]
        public void TemplateReaderReadsTheEncodedFileElseFactoryFallsBackToDefaults()
        {
            // The XML is stored as Base64 text of its UTF-8 bytes, so the reader has to decode it
            // before parsing. The header "Only in the file" appears nowhere else, which proves the
            // file was read.
            string configPath = Path.GetTempFileName();
            string configXml = "<QBProactive><QBProactiveAlerts><Alert><ID>qb_memory_usage</ID><Header>Only in the file</Header></Alert></QBProactiveAlerts></QBProactive>";
            File.WriteAllText(configPath, Convert.ToBase64String(Encoding.UTF8.GetBytes(configXml)));
            // Clearing the variable forces the fallback path, and disposing puts back whatever
            // value it had before.
            using (QuickBooksSide quickBooks = new QuickBooksSide().Set("QB_ALERT_CONFIG_PATH", null))
            {
                IAlertReader fallback = AlertReaderFactory.GetAlertReader();
                Assert.IsType<AlertDefaultsReader>(fallback);
                Assert.Equal(new[] { "qb_memory_usage", "qb_recommended_memory", "low_install_disk_space", "qb_sync_status", "qb_conflict_resolution", "qb_olb_backup_status" },
                    fallback.GetProActiveConfiguration().QBProactiveAlerts.Select(a => a.ID));
                Assert.Throws<Exception>(() => AlertTemplateReader.Instance());

                quickBooks.Set("QB_ALERT_CONFIG_PATH", configPath);
                AlertTemplateReader reader = AlertTemplateReader.Instance();
                reader.RefreshConfiguration();
                Assert.Equal("Only in the file", reader.GetProActiveConfiguration().QBProactiveAlerts.Single().Header);

                quickBooks.Set("QB_ALERT_CONFIG_PATH", configPath + ".missing");
                Assert.Throws<Exception>(() => reader.RefreshConfiguration());
                // The factory still returns the very same defaults reader object after the failed
                // refresh.
                Assert.Same(fallback, AlertReaderFactory.GetAlertReader());
            }
            File.Delete(configPath);
        }
    }
}
