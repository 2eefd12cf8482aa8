/*
 * A channel that is also an IMusicProperty and exposes its music collection. MusicsLoaded is its
 * only settable member.
 */
namespace Toronto.DataSource.MusicData
{
    public interface IChannelData : IMusicProperty
    {
        uint ChannelId { get; }

        ulong ChannelBit { get; }

        string Description { get; }

        IMusicDataCollection Musics { get; }

        bool HasMusic { get; }

        bool MusicsLoaded { get; set; }
    }
}
