/*
 * Keys for sorting the resource tray, passed to ResourceTraySort; ImportUnit is 0, so a default
 * value sorts by import unit.
 */
using System;
using System.Windows;

namespace Bravenia.Model
{
    public enum TraySortType
    {
        ImportUnit = 0,
        RecordTime,
        UpdateTime,
        FileName,
        State,
        Type,
        manufacturer,
        Model,
        PlaylistName,
        ID,
        Deuration,
        ContentSize
    }
}
