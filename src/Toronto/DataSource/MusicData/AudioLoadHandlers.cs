/*
 * Three delegates for the start, progress and end of audio loading, all with the same sender and
 * AudioLoadEventArgs signature.
 */
namespace Toronto.DataSource.MusicData
{
    public delegate void AudioLoadEndHandler(object Sender, AudioLoadEventArgs Param);

    public delegate void AudioLoadStartHandler(object Sender, AudioLoadEventArgs Param);

    public delegate void AudioLoadingHandler(object Sender, AudioLoadEventArgs Param);
}
