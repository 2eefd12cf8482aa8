/*
 * Channel wrapper keyed by ChannelID with its own music collection; AttachChannelData links it to
 * an IChannelData.
 */
namespace Toronto.DataSource.MusicData
{
    public interface IChannelDataEx
    {
        uint ChannelID { get; }

        IMusicDataCollection MusicCollection { get; }

        void AttachChannelData(IChannelData channelData);
    }
}
