/*
 * Three notification kinds, log-in, album and download, numbered 0 to 2.
 */
using System.Windows;

namespace Bravenia.Model
{    
    public enum NotifyTypeEnum
    {
        NotifyTypeLogIn,
        NotifyTypeAlbum,
        NotifyTypeDownload
    }
}
