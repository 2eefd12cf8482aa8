/*
 * Two user modes for a service, display as 0 and download as 1.
 */
using System.Windows;

namespace Bravenia.Model
{    
    public enum ServiceUserType
    {
        ServiceUserTypeDisaply = 0,
        ServiceUserTypeDownload,
    }
}
