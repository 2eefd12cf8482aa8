/*
 * Enumerates MPEG sub-types, with MpegSubtypeOther fixed at 0 and the rest numbered upward from 1.
 */
namespace Bravenia.Model
{
    public enum MpegSubType
    {
        MpegSubtypeOther = 0,
        MpegSubtypeMmv,
        MpegSubtypeTrinity,
        MpegSubtypeHd1,
        MpegSubtypeHd2,
        MpegSubtypeBdavSesf,
        MpegSubtypeBdavHd2,
        MpegSubtypeM2ts,
    };
}
