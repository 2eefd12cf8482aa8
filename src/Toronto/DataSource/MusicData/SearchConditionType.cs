/*
 * Search keys for music, from SearchByChannel at 0 to SearchByAll at 6.
 */
namespace Toronto.DataSource.MusicData
{
    public enum SearchConditionType
    {
        SearchByChannel = 0,
        SearchByArtist,
        SearchByAlbum,
        SearchByMusicname,
        SearchByFilename,
        SearchByRegisteredDateTime,
        SearchByAll
    }
}
