/*
 * Common Type and Name pair for channel, artist and album entries.
 */
using System;

namespace Toronto.DataSource.MusicData
{
    public interface IMusicProperty
    {
        CategoryType Type { get; }

        string Name { get; }
    }
}
