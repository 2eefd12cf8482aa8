using System.Windows;

namespace Bravenia.Model
{
    // Audio codec
    public enum AudioCodecEnum
    {
        /// <summary>
        /// UnKnown is zero, so an unset value reads as unknown.
        /// </summary>
        UnKnown = 0,
        AudioPcm,
        AudioMp4Aac,
        AudioMpegL12,
        AudioAc3,
        AudioWma,
    }
}
