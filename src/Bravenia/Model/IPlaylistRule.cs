/*
 * Declares a limits policy: the quantify methods take a current count (QuantifyPlaylist also takes
 * a DiscType), and three getters expose the playlist, contents and chapter number limits.
 */
namespace Bravenia.Model
{
    public interface IPlaylistRule
    {
        int QuantifyPlaylist(int curNumber, DiscType type);

        int QuantifyPlaylistContent(int curNumber);

        int GetDefaultPlaylistNameIndex();

        void SetDefaultIndex();

        int QuantifyPlaylistChapter(int curNumber);

        int QuantifyTotalChapter(int curNumber);

        int GetPlaylistNumberLimit();
        int GetPlaylistContentsNumberLimit();
        int GetPlaylistChapterNumberLimit();
    }
}
