/*
 * Identifies an online album service, with WindowsLive at 0, PicasaService at 1 and Unknown at 2.
 */
using System.Windows;
using System.Windows.Controls;

namespace Bravenia.Model
{
    #region enumerate OnlineAlbumService ID
    public enum OnlineAlbumServiceID
    {
        WindowsLive = 0, 
        PicasaService,
        Unknown
    };
    #endregion 
}
