/*
 * Read-only view of one music track with change notification through INotifyPropertyChanged. Its
 * Channels property and IChannelData.Musics link tracks and channels in both directions.
 */
using System.ComponentModel;

namespace Toronto.DataSource.MusicData
{
    public interface IMusicData : INotifyPropertyChanged
    {
        string MusicName { get; }

        string Artist { get; }

        string Filename { get; }

        string Album { get; }

        IChannelDataCollection Channels { get; }

        int TrackNum { get; }

        double Duration { get; }

        bool Protected { get; }

        AudioCodecType CodecAudioType { get; }
    }
}
