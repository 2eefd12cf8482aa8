/*
 * Four sort keys with ID at 0, so a default value sorts by ID.
 */
using System.Windows;

namespace Bravenia.Model
{   
    public enum SortType
    {
        ID, 
        RecordTime,
        UpdateTime,
        ImportUnit
    }
}
