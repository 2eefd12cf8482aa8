/*
 * Defines enumerations for discs, media files, GPS fields and calendar settings, with no
 * executable logic. Several enums pin explicit numbers, so the numbers, not just the names, matter
 * wherever values are cast or compared. The ExDrp group mixes explicit and implicit values and
 * uses different conventions for "unknown". DimensionModeEnum packs a dimension code in its low
 * bits with 3D-type bit flags in its high bits.
 */
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

namespace Bravenia.Model
{
    public enum FIRST_PLAY
    {
        FIRST_PLAY_MENU,
        FIRST_PLAY_CONTENT
    }
   
    /// <summary>
    /// Implicit values run 0 to 7 in declaration order, so DISC_FORMAT_UNKNOWN is 5 and sits before
    /// BD25 (6) and BD50 (7).
    /// </summary>
    public enum DISC_FORMAT
    {
        DISC_FORMAT_BDJ,
        DISC_FORMAT_HDMV,
        DISC_FORMAT_BDAV,
        DISC_FORMAT_DVDVIDEO,
        DISC_FORMAT_DVDVR,
        DISC_FORMAT_UNKNOWN,
        DISC_FORMAT_BD25,
        DISC_FORMAT_BD50
    }
   
   
    /// <summary>
    /// Members are declared out of numeric order, but each has an explicit value, so reordering the
    /// lines changes no number.
    /// </summary>
    public enum GPSInfo
    {
        GPSLatitude=2,
        GPSLatitudeRef=1,
        GPSLongitude=4,
        GPSLongitudeRef=3,
        GPSMapDatum=18,
        
    }
    
  
   
    /// <summary>
    /// Implicit values run 0 to 10, with FILE_TYPE_UNKNOW last at 10.
    /// </summary>
    public enum FILE_TYPE
    {
        FILE_TYPE_MPEG1,
        FILE_TYPE_MPEG2_PS,
        FILE_TYPE_HDV1080i,
        FILE_TYPE_AVCHD1080i,
        FILE_TYPE_MP4,
        FILE_TYPE_DVAVI,
        FILE_TYPE_MICROMV,
        FILE_TYPE_AVI,
        FILE_TYPE_WMV,
        FILE_TYPE_MPEG2_TS,
        FILE_TYPE_UNKNOW
    }

    /// <summary>
    /// Values returned and set through IDiscModel.GetDiscState and SetDiscState.
    /// </summary>
    public enum DISC_STATE
    {
        DISC_STATE_FORMAT,
        DISC_STATE_BLANK,
        DISC_STATE_ADD
    }

    public enum DISC_MAKE_METHOD
    {
        DISC_MAKE_METHOD_IMAGE_AND_DISC = 0,
        DISC_MAKE_METHOD_IMAGE_FIRST
    }

    public enum DRAG_TYPE
    {
        COPY_DRAG = 0,
        MOVE_DRAG = 1
    }

    /// <summary>
    /// Values 0 to 2 name the dimension, and the mask keeps the upper 16 bits, where each 3D type
    /// is a single bit. For example, 2 | 0x00020000 = 0x00020002; ANDing that with the mask gives
    /// 0x00020000, which is MVC. The mask needs unchecked because 0xFFFF0000 is above int.MaxValue
    /// and becomes negative as an int.
    /// </summary>
    public enum DimensionModeEnum
    {
        DimensionMode_Unknown = 0,
        DimensionMode_2D = 1,
        DimensionMode_3D = 2,
        DimensionMode_3D_Type_Mask = unchecked((int)0xFFFF0000),
        DimensionMode_3D_Type_Unknown = 0x00010000,
        DimensionMode_3D_Type_MVC = 0x00020000,
        DimensionMode_3D_Type_Frame_Packing = 0x00040000,
        DimensionMode_3D_Type_Side_By_Side = 0x00080000,
        DimensionMode_3D_Type_Top_And_Bottom = 0x00100000
    }

    /// <summary>
    /// Sunday is 0 through Saturday 6, the same numbering as System.DayOfWeek.
    /// </summary>
    public enum FIRSTDAY_FOR_ONEWEEK
    {
        FIRSTDAY_FOR_ONEWEEK_SUNDAY,
        FIRSTDAY_FOR_ONEWEEK_MONDAY,
        FIRSTDAY_FOR_ONEWEEK_TUESDAY,
        FIRSTDAY_FOR_ONEWEEK_WEDNESDAY,
        FIRSTDAY_FOR_ONEWEEK_THURSDAY,
        FIRSTDAY_FOR_ONEWEEK_FRIDAY,
        FIRSTDAY_FOR_ONEWEEK_SATURDAY
    }

    #region ExDRP type definition

    /// <summary>
    /// Implicit members continue from the previous explicit value: HDV1080 is 14, AVCHD1080 15,
    /// BDAVSESF 16, BDAVHD2 17 and AVCH264 82. Unknown is -1 and Timeline is 999.
    /// </summary>
    public enum ExDrpMediaTypeRef
    {
        ExDrpMediaTypeUnknown = -1,
        ExDrpMediaTypeMpeg = 1,
        ExDrpMediaTypeDv = 2,
        ExDrpMediaTypeDvAvi = 3,
        ExDrpMediaTypeAvi = 4,
        ExDrpMediaTypeStill = 5,
        ExDrpMediaTypeSound = 6,
        ExDrpMediaTypeWmv = 7,
        ExDrpMediaTypeMP4 = 8,
        ExDrpMediaTypeMisc = 99,
        EXDrpMediaTypeMPEG1 = 11,  
        EXDrpMediaTypeMPEG2 = 12,  
        EXDrpMediaTypeMICROMV = 13,  
        EXDrpMediaTypeHDV1080,  
        EXDrpMediaTypeAVCHD1080,  
        EXDrpMediaTypeBDAVSESF,  
        EXDrpMediaTypeBDAVHD2,  
        EXDrpMediaTypeDVRMS = 30,  
        EXDrpMediaTypeMPEG4 = 81,  
        EXDrpMediaTypeAVCH264,  
        ExDrpMediaTypeTimeline = 999//unique type 
    }

    //for detail prop recognition
    public enum ExDrpMpegSystemType
    {
        /// <summary>
        /// Unknown is -1, so the implicit members start at 0: Mpeg1 0, Mpeg2PS 1, Mpeg2TS 2. The
        /// codec, audio, AVC profile and AVC level enums below follow the same pattern.
        /// </summary>
        ExDrpMpegSystemTypeUnknown = -1,
        ExDrpMpegSystemTypeMpeg1,
        ExDrpMpegSystemTypeMpeg2PS,
        ExDrpMpegSystemTypeMpeg2TS
    }

    public enum ExDrpMpegSubType
    {
        ExDrpMpegSubTypeOther,
        ExDrpMpegSubTypeMmv,
        ExDrpMpegSubTypeTrinity,
        ExDrpMpegSubTypeHD1,
        ExDrpMpegSubTypeHD2,
        ExDrpMpegSubTypeBdavSesf,
        ExDrpMpegSubTypeBdavHd2
    }

    /// <summary>
    /// Unlike the sibling enums that use -1, unknown here is 255, while the real formats are 0 to
    /// 3.
    /// </summary>
    public enum ExDrpVideoFormatRef//ExDrpVideoFormatUnknown == 0xff
    {
        ExDrpVideoFormatNtsc,
        ExDrpVideoFormatPal,
        ExDrpVideoFormatSecam,
        ExDrpVideoFormatComponent,
        ExDrpVideoFormatUnknown = 255
    }

    public enum ExDrpMpegVideoCodec
    {
        ExDrpMpegVideoCodecUnknown = -1,
        ExDrpMpegVideoCodecM1V,
        ExDrpMpegVideoCodecM2V,
        ExDrpMpegVideoCodecAVC,
        ExDrpMpegVideoCodecM4V
    }

    /// <summary>
    /// Unknown is the last implicit member, 2, rather than -1.
    /// </summary>
    public enum ExDrpBitrateType
    {
        ExDrpBitrateTypeCBR,
        ExDrpBitrateTypeVBR,
        ExDrpBitrateTypeUnknown
    }

    public enum ExDrpMpegAudioStreamType
    {
        ExDrpMpegAudioSreamTypeUnknown = -1,
        ExDrpMpegAudioSreamTypeMp1,
        ExDrpMpegAudioSreamTypeMp2,
        ExDrpMpegAudioSreamTypeMp3,
        ExDrpMpegAudioSreamTypeMpeg2BC,
        ExDrpMpegAudioSreamTypeMpeg2AAC,
        ExDrpMpegAudioSreamTypeAC3,
        ExDrpMpegAudioSreamTypeLPCM
    }

    /// <summary>
    /// Baseline is 0 through High444 at 6.
    /// </summary>
    public enum ExDrpAvcProfile
    {
        ExDrpAvcProfileUnknown = -1,
        ExDrpAvcProfileBaseline,
        ExDrpAvcProfileMain,
        ExDrpAvcProfileExtended,
        ExDrpAvcProfileHigh,
        ExDrpAvcProfileHigh10,
        ExDrpAvcProfileHigh422,
        ExDrpAvcProfileHigh444
    }

    /// <summary>
    /// Values are positions, not level numbers: LV1 is 0, LV1B is 1, LV3 is 8 and LV51 is 15, so
    /// ordering comparisons follow declaration order.
    /// </summary>
    public enum ExDrpAvcLevel
    {
        ExDrpAvcLevelUnknown = -1,
        ExDrpAvcLevelLV1,
        ExDrpAvcLevelLV1B,
        ExDrpAvcLevelLV11,
        ExDrpAvcLevelLV12,
        ExDrpAvcLevelLV13,
        ExDrpAvcLevelLV2,
        ExDrpAvcLevelLV21,
        ExDrpAvcLevelLV22,
        ExDrpAvcLevelLV3,
        ExDrpAvcLevelLV31,
        ExDrpAvcLevelLV32,
        ExDrpAvcLevelLV4,
        ExDrpAvcLevelLV41,
        ExDrpAvcLevelLV42,
        ExDrpAvcLevelLV5,
        ExDrpAvcLevelLV51
    }
    #endregion
}
