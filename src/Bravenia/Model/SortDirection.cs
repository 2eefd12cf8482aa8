/*
 * Ascending or descending order, passed with a TraySortType to ResourceTraySort; ASC is the
 * default 0.
 */
using System.Windows;

namespace Bravenia.Model
{    
    // 排序方向
    public enum SortDirection
    {
        ASC, 
        DESC
    }
}
