/*
 * Wraps a native online-service manager and its callback objects behind a lazily created managed
 * singleton. Cancel, service selection, album-list and reload requests are forwarded to Module1
 * functions on the unmanaged manager. Each manager request first checks the manager pointer and
 * skips the call when it is null. Cancelling either passes a typed reason or signals the manager's
 * cancel event. Notifications reach managed code through a GCHandle held by the native callback
 * object, which AttachNotify retargets. Release runs from both Dispose(true) and Destroy.
 */
using System;
using System.Windows;
using TRC_AlbumUpload;
using System.Runtime.InteropServices;


namespace Bravenia.Model
{
    public partial class OnlineServiceProxy:IDisposable 
    {
        /// <summary>
        /// Unmanaged pointers; each method tests the pointer it uses against null before
        /// dereferencing it.
        /// </summary>
        unsafe COnlineServiceManager* m_pServiceManager;
        unsafe COnlineServiceCallbackImpl* m_pCallbackImpl;
        unsafe COnlineServiceSSCalllbackImpl* m_pSSCallbackImpl;
        unsafe COnlineAlbumDownloadCallbackImpl* m_pDownloadCallback;
        unsafe COnlineAlbumCallbackImpl* m_pAlbumCallback;
        /// <summary>
        /// Backing field for GetInstance; it stays null until the first call.
        /// </summary>
        private static OnlineServiceProxy _instance = null;

        private void Destroy()
        {
            Release();
        }

        public unsafe void AttachNotify(IOnlineServiceNotify pService)
        {
            if (m_pCallbackImpl != null)
            {
                // Converts the stored handle value back to a GCHandle. Setting Target swaps the
                // managed object the native callback reaches for pService. When m_pCallbackImpl is
                // null, nothing changes.
                GCHandle callbackObject = (GCHandle)m_pCallbackImpl->m_pClientObj;
                callbackObject.Target = pService;
            }
        }

        public unsafe void DetachNotify()
        {
            if (m_pCallbackImpl != null)
            {
                // Disconnects only the main callback object; the SS callback object is
                // disconnected separately by DetachNotifySS.
                Module1.I_DisConnect(m_pCallbackImpl);
            }            
        }

        public unsafe void DetachNotifySS()
        {
            if (m_pSSCallbackImpl != null)
            {
                Module1.I_DisConnectSS(m_pSSCallbackImpl);
            }   
        }

        public unsafe void RequestCancel(OnlineServiceCancel cancelType)
        {
            if (m_pServiceManager != null)
            {
                // The enum cast keeps the numeric value, so OnlineServiceCancel and UserCancelType
                // members must match by number.
                Module1.reqcancel(m_pServiceManager,(UserCancelType)cancelType);
            }
        }

        public unsafe bool RequestCancel()
        {
            if (m_pServiceManager == null)
            {
                return false;
            }
            // Signals the manager's cancel event instead of passing a reason. Returns false only
            // when there is no manager; CancelDownload has the same body.
            Module1.SetEvent(m_pServiceManager->m_pCancelEvent);
            return true;
        }

        public unsafe bool GetService(ServiceType serviceType)
        {
            bool result = false;
            COnlineServiceManager* serviceManagerPtr = m_pServiceManager;
            if (serviceManagerPtr != null)
            {
                // Casts ServiceType to OnlineServiceType by number; the result stays false when
                // there is no manager.
                result = Module1.getservice(serviceManagerPtr, (OnlineServiceType)serviceType);
            }

            return result;
        }

        public unsafe bool Reload()
        {
            COnlineServiceManager* serviceManagerPtr = m_pServiceManager;
            if (serviceManagerPtr != null)
            {
                // The flag is set before the request, so the album-list call runs with m_bReload
                // already true.
                serviceManagerPtr->m_bReload = true;
                Module1.getservicealbumlist(serviceManagerPtr);
            }
            // Returns true whether or not a manager exists and whatever getservicealbumlist
            // returns, unlike RequestAlbumList, which passes that result on.
            return true;
        }

        public unsafe bool CancelDownload()
        {
            if (m_pServiceManager == null)
            {
                return false;
            }
            Module1.SetEvent(m_pServiceManager->m_pCancelEvent);
            return true;
        }

        public unsafe bool RequestAlbumList()
        {
            COnlineServiceManager* serviceManagerPtr = m_pServiceManager;
            if (serviceManagerPtr == null)
            {
                return false;
            }
            return Module1.getservicealbumlist(serviceManagerPtr);
        }

        private unsafe ushort*    GetUnmanagedString(string s)
        {
            ushort* result = (ushort*)0;
            try
            {
                // StringToHGlobalAuto copies the string into unmanaged memory as UTF-16 on
                // Windows, matching ushort*. The caller owns that block and releases it with
                // Marshal.FreeHGlobal.
                IntPtr ptr = Marshal.StringToHGlobalAuto(s);
                result = (ushort*)(ptr.ToPointer());
            }
            catch (ArgumentException ae)
            {
                // Each caught exception is thrown again, so callers still receive
                // ArgumentException or OutOfMemoryException.
                throw ae;
            }
            catch (OutOfMemoryException oe)
            {
                throw oe;
            }

            return result;
        }


        public static OnlineServiceProxy GetInstance()
        {
            if (null == _instance)
            {
                // Created on the first call only; later calls return the same object.
                _instance = new OnlineServiceProxy();
            }
            return _instance;
        }

        protected   virtual void Dispose(bool disposing)
        {
            // Release runs only when disposing is true; a call with false does nothing here.
            if (disposing)
                Release();
        }

        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize tells the runtime not to finalize this object, since Release has
            // already run.
            GC.SuppressFinalize(this);
        }
    }
}
