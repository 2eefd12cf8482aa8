using System.Windows;

namespace Bravenia.Model
{
    /// <summary>
    /// Cancel states; RefreshGetRealPics is used together with a cancel.
    /// </summary>
    public enum OperateStateCancelled
    {
        DownloadAlbumCancelled = 0,  //Download Cancel 状态 在左边菜单栏Cancel
        RefreshBasicInfoCancelled,   //Refresh Cancel 状态 在左边菜单栏Cancel
        RefreshGetRealPics,          //Refresh 获取真实网络照片 与Cancel一起使用。
        Cancelled_Albums             //Refresh最后Cancel状态下的，画面显示。
    };  
}
