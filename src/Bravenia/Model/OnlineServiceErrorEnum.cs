/*
 * Error codes for online album service calls. Online_UnKnown is 0, so a default-initialized value
 * reads as unknown rather than as a specific failure.
 */
using System.Windows;

namespace Bravenia.Model
{
    #region OnlineService 错误信息

    public enum OnlineServiceErrorEnum
    {
        Online_UnKnown = 0,
        Online_AlbumNotFound,
        Online_InvalidResponse,            
        Online_BadAuthentication,
        Online_CannotConnection,
        Online_InvalidUrl,
        /// <summary>
        /// Online_HttpStatus is 6 and Online_HttpStatusEnd is 7, counting from Online_UnKnown at 0.
        /// </summary>
        Online_HttpStatus,
        Online_HttpStatusEnd,
        Online_ConnectionTimeout,
        Online_CommunicationError,
        Online_AlbumAlreadyRegistered,
        Online_AlbumNone,
        Online_AlbumPropertyNotFound,
        Online_AlbumExceedsLimit,
        Online_ContentsNotFound,
        Online_ContentsOver,
        Online_ContentsNone
    };
    #endregion
}
