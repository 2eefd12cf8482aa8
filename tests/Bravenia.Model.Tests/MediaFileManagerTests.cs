/*
 * Checks that MediaFileManager hands out one shared instance, which paths it takes as legal media
 * files by extension, and that the start-frame flag follows the ThumbnailSettingDisplay value
 * under Share\Common. The registry test belongs to the shared registry collection and uses
 * SavedRegistry, so it puts back whatever was there before.
 */
using Bravenia.Utility;
using Microsoft.Win32;
using Xunit;

namespace Bravenia.Model.Tests
{
    [Collection(SavedRegistry.Collection)]
    public class MediaFileManagerTests
    {
        private const string SettingsKey = RegistryEditor.RootKey + @"\Share\Common";

        [Fact]
        public void LegalFilesArePicturesAndMoviesByExtension()
        {
            MediaFileManager manager = MediaFileManager.GetInstance();
            Assert.Same(manager, MediaFileManager.GetInstance());

            // Upper-case extensions count, so the extension check ignores case.
            Assert.True(manager.IsLeaglefile(@"C:\photos\a.JPG"));
            Assert.True(manager.IsLeaglefile(@"C:\photos\b.arw"));
            Assert.True(manager.IsLeaglefile(@"C:\movies\c.m2ts"));
            // dvr-ms and gif are rejected here.
            Assert.False(manager.IsLeaglefile(@"C:\movies\d.dvr-ms"));
            Assert.False(manager.IsLeaglefile(@"C:\photos\e.gif"));
            // A file named only "jpg", with no dot, is not taken as a picture.
            Assert.False(manager.IsLeaglefile(@"C:\photos\jpg"));
        }

        [Fact]
        public void StartFrameSettingFollowsTheRegistry()
        {
            MediaFileManager manager = MediaFileManager.GetInstance();
            SavedRegistry saved = new SavedRegistry();
            saved.Save(SettingsKey, "ThumbnailSettingDisplay");
            RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey);
            try
            {
                key.SetValue("ThumbnailSettingDisplay", "0");
                Assert.False(manager.GetStartFrameSettingFlag());

                key.SetValue("ThumbnailSettingDisplay", "1");
                Assert.True(manager.GetStartFrameSettingFlag());

                // With the value deleted, the flag reads true, so a missing value counts as on.
                key.DeleteValue("ThumbnailSettingDisplay");
                Assert.True(manager.GetStartFrameSettingFlag());
            }
            finally
            {
                // The key is closed before saved.Dispose, which writes the old value back or
                // deletes the key it created.
                key.Close();
                saved.Dispose();
            }
        }
    }
}
