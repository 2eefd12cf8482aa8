/*
 * Video decoder codes with explicit values 1 to 9 declared out of order. No member is 0, so an
 * uninitialized value matches no named codec.
 */
using System.Windows;

namespace Bravenia.Model
{
    // ビデオのデコーダ
    public enum VideoCodecEnum
    {
        VideoDv = 5,
        VideoWmv = 6,
        VideoAvc = 4,
        VideoMpeg4v = 3,
        VideoMpeg2v = 2,
        VideoMpeg1v = 1,
        VideoMVC = 7,
        VideoSBS = 8,
        UnKnown = 9,
    }
}
