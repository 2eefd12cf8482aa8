/*
 * Result codes for adding a material file. materialAddFileErrorSuccess is 0, so a zero value means
 * success and any other value names the failure.
 */
namespace Bravenia.Model
{
    public enum materialAddFileError
    {
        materialAddFileErrorSuccess = 0,
        materialAddFileErrorNotExist,
        materialAddFileErrorCannotOpen,
        materialAddFileErrorUnsupportFormat,
        materialAddFileErrorUnknown,
        materialAddFileErrorOutOfMemory,
        meterialAddFileErrorDiskFullStop
    }
}
