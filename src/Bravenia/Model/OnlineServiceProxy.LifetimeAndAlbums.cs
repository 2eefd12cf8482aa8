using System;
using System.Collections;
using TRC_AlbumUpload;
using System.Runtime.InteropServices;

namespace Bravenia.Model
{
    public partial class OnlineServiceProxy
    {
        /// <summary>
        /// Creates the native service manager and the callback objects; each callback holds a
        /// GCHandle whose target AttachNotify sets.
        /// </summary>
        private unsafe OnlineServiceProxy()
        {
            m_pCallbackImpl = (COnlineServiceCallbackImpl*)Module1.newcallback(sizeof(COnlineServiceCallbackImpl));
            m_pSSCallbackImpl = (COnlineServiceSSCalllbackImpl*)Module1.newcallback(sizeof(COnlineServiceSSCalllbackImpl));
            m_pDownloadCallback = (COnlineAlbumDownloadCallbackImpl*)Module1.newcallback(sizeof(COnlineAlbumDownloadCallbackImpl));
            m_pAlbumCallback = (COnlineAlbumCallbackImpl*)Module1.newcallback(sizeof(COnlineAlbumCallbackImpl));
            m_pServiceManager = Module1.newmanager(m_pCallbackImpl);
        }

        /// <summary>
        /// Disconnects the callbacks and frees the native objects with their GCHandles; every call
        /// after it does nothing.
        /// </summary>
        public unsafe void Release()
        {
            if (m_pServiceManager == null)
            {
                return;
            }
            DetachNotify();
            DetachNotifySS();
            Module1.deletemanager(m_pServiceManager);
            Module1.deletecallback(m_pCallbackImpl);
            Module1.deletecallback(m_pSSCallbackImpl);
            Module1.deletecallback(m_pDownloadCallback);
            Module1.deletecallback(m_pAlbumCallback);
            m_pServiceManager = null;
            m_pCallbackImpl = null;
            m_pSSCallbackImpl = null;
            m_pDownloadCallback = null;
            m_pAlbumCallback = null;
        }

        /// <summary>
        /// Tells the service that the project no longer holds these albums (their playlists are
        /// dropped).
        /// </summary>
        public unsafe void UpdateAlbumlistInProejct(ArrayList albumIds)
        {
            if (m_pServiceManager == null)
            {
                return;
            }
            foreach (string albumId in albumIds)
            {
                ushort* id = GetUnmanagedString(albumId);
                Module1.removealbuminproject(m_pServiceManager, id);
                Marshal.FreeHGlobal((IntPtr)id);
            }
        }
    }
}
