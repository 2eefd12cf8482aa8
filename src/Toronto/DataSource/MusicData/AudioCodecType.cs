/*
 * Codec identifiers for audio, photo and video, grouped by value range. Unknown is 0 and undefined
 * is 1, audio starts at 256, photo at 512 and video at 768. The category can be read from the high
 * byte: Codec_Video_AVC is 780, or 0x30C, and 780 shifted right by 8 gives 3 (video), while 1
 * means audio, 2 means photo and 0 means unknown or undefined.
 */
namespace Toronto.DataSource.MusicData
{
    public enum AudioCodecType
    {
        Codec_Unknown = 0,
        Codec_Undefined = 1,
        /// <summary>
        /// Audio codes run contiguously from 256 to 280, so the next free audio value is 281.
        /// </summary>
        Codec_Audio_PCM = 256,
        Codec_Audio_AACLC = 257,
        Codec_Audio_AAC = 258,
        Codec_Audio_AACSSR = 259,
        Codec_Audio_AACMP4 = 260,
        Codec_Audio_AC3 = 261,
        Codec_Audio_MPEG1L12 = 262,
        Codec_Audio_MPEG1L3 = 263,
        Codec_Audio_MPEG2L12HR = 264,
        Codec_Audio_MPEG2L3HR = 265,
        Codec_Audio_TwinVQ = 266,
        Codec_Audio_RealG2 = 267,
        Codec_Audio_ATRAC = 268,
        Codec_Audio_WMF = 269,
        Codec_Audio_ATRAC3 = 270,
        Codec_Audio_ADPCM_G726 = 271,
        Codec_Audio_ATRAC3plus = 272,
        Codec_Audio_WMALossless = 273,
        Codec_Audio_DSDRaw = 274,
        Codec_Audio_DTS = 275,
        Codec_Audio_SDDS = 276,
        Codec_Audio_ATRAC_LL = 277,
        Codec_Audio_ATRAC_SLL_AT3 = 278,
        Codec_Audio_ATRAC_SLL_ATX = 279,
        Codec_Audio_AACSBR = 280,
        /// <summary>
        /// Photo codes run from 512 to 517.
        /// </summary>
        Codec_Photo_RGB = 512,
        Codec_Photo_JPEG = 513,
        Codec_Photo_CLUT = 514,
        Codec_Photo_YUV420 = 515,
        Codec_Photo_GrayScale = 516,
        Codec_Photo_YCbCr = 517,
        /// <summary>
        /// Video codes run from 768 to 780, all with high byte 3.
        /// </summary>
        Codec_Video_MPEG1V = 768,
        Codec_Video_MPEG2V = 769,
        Codec_Video_MPEG4V = 770,
        Codec_Video_DIVX = 771,
        Codec_Video_WMV = 772,
        Codec_Video_DV = 773,
        Codec_Video_Cinepack = 774,
        Codec_Video_IndeoVideo = 775,
        Codec_Video_IYUV = 776,
        Codec_Video_RLE = 777,
        Codec_Video_MSVC = 778,
        Codec_Video_DIB = 779,
        Codec_Video_AVC = 780,
    }
}
