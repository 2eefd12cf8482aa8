/*
 * Drives usage logging end to end. The registry points at a private log folder and a known
 * version, the manager gets a disc type, a video format and a series of work items, and the log
 * file is then compared line by line.
 */
using System;
using System.IO;
using Bravenia.Model;
using Bravenia.Utility;
using Microsoft.Win32;
using Xunit;

namespace Bravenia.Model.Tests
{
    /// <summary>
    /// Tests in this collection run one at a time, so no other test touches the same registry
    /// values meanwhile.
    /// </summary>
    [Collection(SavedRegistry.Collection)]
    public class VIManagerTests
    {
        [Fact]
        public void UsageEventsReachTheServiceUnderTheirKeyPaths()
        {
            string logFolder = Path.Combine(Path.GetTempPath(), "VIManagerTests-" + Guid.NewGuid().ToString("N"));
            SavedRegistry saved = new SavedRegistry();
            // Both values are handed to saved before they are overwritten, and saved is disposed
            // in finally even when an assert fails.
            saved.Save(RegistryEditor.RootKey, "Version");
            saved.Save(RegistryEditor.RootKey, "UsageLogFolder");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryEditor.RootKey))
            {
                key.SetValue("Version", "1.2.3");
                key.SetValue("UsageLogFolder", logFolder);
            }
            try
            {
                VIManager manager = VIManager.GetInstance();
                // Disc type and format are set before the work items because the Start, Exit and
                // video-format lines carry BD and NTSC.
                manager.VIManagerSetDiscType(VIAPP_DISCTYPE.BD);
                manager.VIManagerSetVideoFormat(VIDEO_SYSTEM_MODEL.VIDEO_SYSTEM_NTSC);
                manager.VIManagerWorkItem(VIFUNENUM.VI_INITIALIZE);
                manager.VIManagerWorkItem(VIFUNENUM.VI_EVENT_START_APP_MODE);
                // The second start is expected to add no line to the log.
                manager.VIManagerWorkItem(VIFUNENUM.VI_EVENT_START_APP_MODE);
                manager.VIManagerWorkItem(VIFUNENUM.VI_EVENT_VIDEO_FORMAT);
                manager.VIManagerWorkItem(VIFUNENUM.VI_SETTING_APP_VERSION);
                manager.VIManagerWorkItem(VIFUNENUM.VI_EVENT_EXIT_APP_MODE);

                Assert.Equal(new[]
                {
                    "Initialize Bravenia",
                    "Event Bravenia General/Start/BD",
                    "Event Bravenia BD/StartCreateDisc/DiscVideoFormat/DiscFormatNTSC",
                    "Setting Bravenia General/Version = 1.2.3 (on)",
                    "Event Bravenia General/Exit/BD",
                }, File.ReadAllLines(Path.Combine(logFolder, "UsageStatistics.log")));
            }
            finally
            {
                saved.Dispose();
                if (Directory.Exists(logFolder))
                {
                    Directory.Delete(logFolder, true);
                }
            }
        }
    }
}
