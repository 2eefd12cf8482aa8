// Stand-in for the online album service's native functions that OnlineServiceProxy calls. It
// serves the albums of a local folder: each subfolder is an album, its picture and movie files the
// album's contents. The folder is the registry value AlbumFolder under
// HKEY_CURRENT_USER\Software\Bravenia\OnlineAlbumService; with none set the album list is empty.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Bravenia.Model;
using Bravenia.Utility;

namespace TRC_AlbumUpload
{
    internal static class Module1
    {
        internal const string AlbumFolderKey = RegistryEditor.RootKey + @"\OnlineAlbumService";
        internal const string AlbumFolderValue = "AlbumFolder";

        private static readonly string[] ContentExtensions = { "bmp", "jpg", "jpeg", "png", "tif", "tiff", "gif", "srf", "sr2", "arw", "mpo",
            "mts", "mpg", "mpeg", "mmv", "m2t", "m2ts", "mp4", "avi", "wmv", "dvr-ms" };

        /// <summary>
        /// A zeroed callback object of the given size whose first field holds a GCHandle with no
        /// target yet.
        /// </summary>
        internal unsafe static void* newcallback(int size)
        {
            IntPtr callback = Marshal.AllocHGlobal(size);
            Marshal.Copy(new byte[size], 0, callback, size);
            *(IntPtr*)callback = GCHandle.ToIntPtr(GCHandle.Alloc(null));
            return (void*)callback;
        }

        internal unsafe static void deletecallback(void* callback)
        {
            GCHandle.FromIntPtr(*(IntPtr*)callback).Free();
            Marshal.FreeHGlobal((IntPtr)callback);
        }

        /// <summary>
        /// A service, not signed in, that reports to the given callback.
        /// </summary>
        internal unsafe static COnlineServiceManager* newmanager(COnlineServiceCallbackImpl* callback)
        {
            COnlineServiceManager* manager = (COnlineServiceManager*)Marshal.AllocHGlobal(sizeof(COnlineServiceManager));
            *manager = new COnlineServiceManager();
            manager->m_pCancelEvent = GCHandle.ToIntPtr(GCHandle.Alloc(new ManualResetEvent(false)));
            manager->m_pProjectAlbums = GCHandle.ToIntPtr(GCHandle.Alloc(new HashSet<string>()));
            manager->m_pCallback = callback;
            return manager;
        }

        internal unsafe static void deletemanager(COnlineServiceManager* manager)
        {
            GCHandle cancelEvent = GCHandle.FromIntPtr(manager->m_pCancelEvent);
            ((IDisposable)cancelEvent.Target).Dispose();
            cancelEvent.Free();
            GCHandle.FromIntPtr(manager->m_pProjectAlbums).Free();
            Marshal.FreeHGlobal((IntPtr)manager);
        }

        /// <summary>
        /// Stops the callback's reports; its GCHandle and target stay as they are.
        /// </summary>
        internal unsafe static void I_DisConnect(COnlineServiceCallbackImpl* callback)
        {
            callback->m_bDisconnected = true;
        }

        internal unsafe static void I_DisConnectSS(COnlineServiceSSCalllbackImpl* callback)
        {
            callback->m_bDisconnected = true;
        }

        /// <summary>
        /// The album list is the only step that runs for a while here, so only its cancel has
        /// anything to stop.
        /// </summary>
        internal unsafe static void reqcancel(COnlineServiceManager* manager, UserCancelType cancelType)
        {
            if (cancelType == UserCancelType.CancelGetAlbumlist)
            {
                SetEvent(manager->m_pCancelEvent);
            }
        }

        internal static void SetEvent(IntPtr cancelEvent)
        {
            ((EventWaitHandle)GCHandle.FromIntPtr(cancelEvent).Target).Set();
        }

        /// <summary>
        /// Signs in to the service; the local folder needs no account.
        /// </summary>
        internal unsafe static bool getservice(COnlineServiceManager* manager, OnlineServiceType service)
        {
            manager->m_service = service;
            manager->m_bSignedIn = true;
            return true;
        }

        /// <summary>
        /// Reports OnBegin, one OnEnumerate per album in name order, then OnCompleted, or
        /// OnCancelled once the cancel event is set, and OnEnd. False before a sign-in.
        /// </summary>
        internal unsafe static bool getservicealbumlist(COnlineServiceManager* manager)
        {
            if (!manager->m_bSignedIn)
            {
                return false;
            }
            EventWaitHandle cancelEvent = (EventWaitHandle)GCHandle.FromIntPtr(manager->m_pCancelEvent).Target;
            HashSet<string> projectAlbums = (HashSet<string>)GCHandle.FromIntPtr(manager->m_pProjectAlbums).Target;
            cancelEvent.Reset();

            string folder = RegistryEditor.ReadValue(AlbumFolderKey, AlbumFolderValue);
            string[] albums = (folder != null && Directory.Exists(folder)) ? Directory.GetDirectories(folder) : new string[0];
            Array.Sort(albums, StringComparer.Ordinal);

            Notify(manager)?.OnBegin();
            for (int i = 0; i < albums.Length && !cancelEvent.WaitOne(0); i++)
            {
                OnlineAlbumProperty album = new OnlineAlbumProperty();
                album.Name = Path.GetFileName(albums[i]);
                album.Count = Directory.GetFiles(albums[i]).Count(file => ContentExtensions.Contains(Path.GetExtension(file).TrimStart('.').ToLowerInvariant()));
                album.URL = new Uri(albums[i]).AbsoluteUri;
                album.LastUpdateTime = Directory.GetLastWriteTime(albums[i]).ToString("s");
                album.Type = (ServiceType)manager->m_service;
                album.ServiceID = (int)manager->m_service;
                album.CurrentIndex = i;
                album.AlreadyRegistered = projectAlbums.Contains(album.URL);
                Notify(manager)?.OnEnumerate(album);
            }
            if (cancelEvent.WaitOne(0))
            {
                Notify(manager)?.OnCancelled(OperateStateCancelled.RefreshBasicInfoCancelled);
            }
            else
            {
                Notify(manager)?.OnCompleted(null);
            }
            Notify(manager)?.OnEnd();
            return true;
        }

        /// <summary>
        /// Takes an album (its id is its URL) out of those the project holds.
        /// </summary>
        internal unsafe static void removealbuminproject(COnlineServiceManager* manager, ushort* albumId)
        {
            ((HashSet<string>)GCHandle.FromIntPtr(manager->m_pProjectAlbums).Target).Remove(Marshal.PtrToStringAuto((IntPtr)albumId));
        }

        /// <summary>
        /// The notify target, or null while there is none or the callback is disconnected.
        /// </summary>
        private unsafe static IOnlineServiceNotify Notify(COnlineServiceManager* manager)
        {
            COnlineServiceCallbackImpl* callback = manager->m_pCallback;
            return callback->m_bDisconnected ? null : (IOnlineServiceNotify)GCHandle.FromIntPtr(callback->m_pClientObj).Target;
        }
    }
}
