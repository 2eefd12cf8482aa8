/*
 * Runs OnlineServiceProxy against the album stub, which lists the subfolders of the folder named
 * by the AlbumFolder registry value. The constructor writes the albums Beach and Party, notes the
 * old registry value, and then points it at the new folder. Dispose puts that value back and
 * deletes the folder. Notify records every report it gets as a string, so a test can assert the
 * exact order of reports, including any it did not expect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Bravenia.Model;
using Bravenia.Utility;
using Microsoft.Win32;
using Xunit;

namespace Bravenia.Model.Tests
{
    /// <summary>
    /// Lists the albums of a temporary folder of two albums, named by the album folder setting.
    /// </summary>
    [Collection(SavedRegistry.Collection)]
    public class OnlineServiceProxyTests : IDisposable
    {
        private const string AlbumFolderKey = RegistryEditor.RootKey + @"\OnlineAlbumService";
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly SavedRegistry m_registry = new SavedRegistry();

        public OnlineServiceProxyTests()
        {
            // Beach holds a.jpg, b.MP4 and notes.txt, but the stub counts only picture and movie
            // extensions after lowercasing them. Beach therefore counts 2 and Party counts 1, and
            // the ordinal sort lists Beach first.
            foreach (string file in new[] { @"Beach/a.jpg", @"Beach/b.MP4", @"Beach/notes.txt", @"Party/c.png" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(m_folder, file)));
                File.WriteAllBytes(Path.Combine(m_folder, file), new byte[1]);
            }
            // Save must come before SetValue, so that it notes the value, or the missing key, as
            // it was before the test.
            m_registry.Save(AlbumFolderKey, "AlbumFolder");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AlbumFolderKey))
            {
                key.SetValue("AlbumFolder", m_folder);
            }
        }

        public void Dispose()
        {
            m_registry.Dispose();
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void AlbumListReportsEachAlbumWithItsCountBetweenBeginAndEnd()
        {
            Notify notify = new Notify();
            OnlineServiceProxy proxy = OnlineServiceProxy.GetInstance();
            proxy.AttachNotify(notify);

            Assert.True(proxy.GetService(ServiceType.Picasa));
            Assert.True(proxy.RequestAlbumList());
            // A full listing gives begin, one report per album, completed, then end.
            Assert.Equal(new[] { "begin", "Beach 2", "Party 1", "completed", "end" }, notify.Reports);
        }

        [Fact]
        public void CancelDuringTheAlbumListIsReportedAsCancelled()
        {
            Notify notify = new Notify();
            OnlineServiceProxy proxy = OnlineServiceProxy.GetInstance();
            proxy.AttachNotify(notify);
            // The cancel is requested inside the first OnEnumerate. The stub checks its cancel
            // event before each further album, so Party is never listed and cancelled takes the
            // place of completed.
            notify.OnAlbum = () => proxy.RequestCancel(OnlineServiceCancel.CancelGetAlbumlist);

            Assert.True(proxy.GetService(ServiceType.Picasa));
            // RequestAlbumList still returns true when the listing is cancelled.
            Assert.True(proxy.RequestAlbumList());
            Assert.Equal(new[] { "begin", "Beach 2", "cancelled", "end" }, notify.Reports);
        }

        private class Notify : IOnlineServiceNotify
        {
            public readonly List<string> Reports = new List<string>();
            public Action OnAlbum;

            public void OnBegin() { Reports.Add("begin"); }
            /// <summary>
            /// Reports that no test expects are recorded as well, so one turning up would break the
            /// asserted sequence.
            /// </summary>
            public void OnStarted(object info) { Reports.Add("started"); }
            public void OnCompleted(object obj) { Reports.Add("completed"); }
            public void OnError(int errorCode, object albumCollection) { Reports.Add("error " + errorCode); }
            public void OnProgress(int progressValue, int progressTotal) { Reports.Add("progress"); }
            public void OnCancelled(object obj) { Reports.Add("cancelled"); }
            public void OnEnd() { Reports.Add("end"); }

            public void OnEnumerate(object obj)
            {
                // Each enumerated item is an OnlineAlbumProperty, and it is reported as its name
                // and content count, such as "Beach 2".
                OnlineAlbumProperty album = (OnlineAlbumProperty)obj;
                Reports.Add(album.Name + " " + album.Count);
                OnAlbum?.Invoke();
            }
        }
    }
}
