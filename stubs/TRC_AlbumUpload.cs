// Stand-in for the online album service's native objects (TRC_AlbumUpload) that
// OnlineServiceProxy holds: it serves the albums of a local folder (see Module1 beside it).
using System;

namespace TRC_AlbumUpload
{
    /// <summary>
    /// Which step a cancel stops; the values are OnlineServiceCancel's.
    /// </summary>
    internal enum UserCancelType
    {
        CancelLogin = 0,
        CancelGetAlbumlist,
        CancelDownlaodAlbums,
        CancelRefreshAlbmContent,
        CancelRefreshSS
    }

    /// <summary>
    /// The service to sign in to; the values are ServiceType's.
    /// </summary>
    internal enum OnlineServiceType
    {
        WindowsLive = 0,
        Picasa
    }

    /// <summary>
    /// The service: which one is signed in, the cancel event, and the albums the project holds.
    /// </summary>
    internal unsafe struct COnlineServiceManager
    {
        /// <summary>
        /// GCHandle of the ManualResetEvent that stops a running listing.
        /// </summary>
        public IntPtr m_pCancelEvent;
        /// <summary>
        /// Every listing reads the folder afresh, so a reload lists the same way.
        /// </summary>
        public bool m_bReload;
        public bool m_bSignedIn;
        public OnlineServiceType m_service;
        /// <summary>
        /// GCHandle of the HashSet of album ids (URLs) that the project holds.
        /// </summary>
        public IntPtr m_pProjectAlbums;
        public COnlineServiceCallbackImpl* m_pCallback;
    }

    // Each callback object holds in its first field a GCHandle whose target is the notify target.

    internal struct COnlineServiceCallbackImpl
    {
        public IntPtr m_pClientObj;
        public bool m_bDisconnected;
    }

    internal struct COnlineServiceSSCalllbackImpl
    {
        public IntPtr m_pClientObj;
        public bool m_bDisconnected;
    }

    internal struct COnlineAlbumDownloadCallbackImpl
    {
        public IntPtr m_pClientObj;
    }

    internal struct COnlineAlbumCallbackImpl
    {
        public IntPtr m_pClientObj;
    }
}
