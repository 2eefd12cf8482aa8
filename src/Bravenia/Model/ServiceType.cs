/*
 * Names the two online services, WindowsLive as 0 and Picasa as 1.
 */
using System.Windows;

namespace Bravenia.Model
{   
    public enum ServiceType
    {
        WindowsLive = 0,
        Picasa
    }
}
