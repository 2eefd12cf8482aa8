// Stand-in for the out-of-process media storage server that MediaFileManager starts and stops
// through a native handle. The server can't be had; this handle only keeps whether it was
// started, so Init and UnInit pair up as the callers expect.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Native allocation of the handle's memory block.
/// </summary>
public static class nextgen
{
    public static unsafe void* operatornew(uint size)
    {
        return (void*)Marshal.AllocHGlobal((int)size);
    }

    public static unsafe void operatordelete(void* block)
    {
        Marshal.FreeHGlobal((IntPtr)block);
    }
}

/// <summary>
/// Handle on the media storage server, built in a block from nextgen.operatornew.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct MediaCacheServerWrapper
{
    private int m_started;

    public static unsafe MediaCacheServerWrapper* Construct(MediaCacheServerWrapper* server)
    {
        server->m_started = 0;
        return server;
    }

    /// <summary>
    /// Starts the server; false for a null handle.
    /// </summary>
    public static unsafe bool Init(MediaCacheServerWrapper* server)
    {
        if (server == null)
        {
            return false;
        }
        server->m_started = 1;
        return true;
    }

    /// <summary>
    /// Stops the server; false when the handle is null or the server is not running.
    /// </summary>
    public static unsafe bool UnInit(MediaCacheServerWrapper* server)
    {
        if (server == null || server->m_started == 0)
        {
            return false;
        }
        server->m_started = 0;
        return true;
    }
}
