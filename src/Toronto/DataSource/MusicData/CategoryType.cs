/*
 * Category of a music property, used by IMusicProperty.Type: channel 0, artist 1, album 2.
 */
namespace Toronto.DataSource.MusicData
{
    public enum CategoryType
    {
        ct_Channel = 0,
        ct_Artist,
        ct_Album
    }
}
