/*
 * Names which online-service operation was interrupted, from login through album listing, download
 * and refresh, numbered from 0.
 */
using System.Windows;

namespace Bravenia.Model
{
    #region Service操作中断的类型
    public enum OnlineServiceCancel
    {
        CancelLogin = 0,
        CancelGetAlbumlist,
        CancelDownlaodAlbums,
        CancelRefreshAlbmContent,
        CancelRefreshSS
    };
    #endregion;   
}
