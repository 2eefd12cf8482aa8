/*
 * Result codes for playlist operations, with Succeed at 0. The contents and chapter limits each
 * have a Reached and an Exceeded case. The names match members of SourceAddError, but the values
 * differ.
 */
namespace Bravenia.Model
{
    public enum PlaylistOpeError
    {
        Succeed = 0,        // 成功
        PlaylistLimitNumberReached,                // 达到上限数
        PlaylistContentsNumberLimitReached,        // 达到上限数的Content数
        PlaylistContentsNumberLimitExceeded,       // 达到上限数后，又向Playlist增加Content
        PlaylistChapterNumberLimitReached,            // 向Playlist增加的Content数达到上限数的Chapter数
        PlaylistChapterNumberLimitExceeded            // 达到上限数后，又向Playlist增加Contents，造成Chapter数也需要增加
    }
}
