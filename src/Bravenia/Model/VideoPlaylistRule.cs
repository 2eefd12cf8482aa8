/*
 * Answers video playlist limits for the playlist rule interface. Most checks return the limit
 * minus the current count, so a negative result is the number of items over the limit. The
 * playlist-count limit depends on disc type: QuantifyPlaylist records the type it is given, and
 * GetPlaylistNumberLimit reads that recorded type. GetPlaylistNumberLimit therefore returns 0
 * until QuantifyPlaylist has been called with HDMV or DVDVideo. A separate counter hands out
 * rising numbers for default playlist names until SetDefaultIndex resets it.
 */
namespace Bravenia.Model
{
    /// <summary>
    /// ビデオの再生リストのルール
    /// </summary>
    public class VideoPlaylistRule : IPlaylistRule
    {
        /// <summary>DVDの再生リストの最大数</summary>
        const int DVDVideoPlaylistNumberLimit = 15;

        /// <summary>BDの再生リストの最大数</summary>
        const int HDMVVideoPlaylistNumberLimit = 30;

        /// <summary>各再生リストの最大数</summary>
        const int VideoPlaylistContentsNumberLimit = 98;

        /// <summary>Videoディスクのチャプターの最大数</summary>
        const int VideoChapterNumberLimit = 3000;

        /// <summary>各再生リストのチャプターの最大数</summary>
        const int VideoPlaylistChapterNumberLimit = 98;

        /// <summary>
        /// Pre-incremented on each request, so the first number handed out after construction or a
        /// reset is 1.
        /// </summary>
        private int defaultPlaylistNameIndex;
        /// <summary>
        /// Holds the disc type passed to the latest QuantifyPlaylist call, and
        /// GetPlaylistNumberLimit reads it.
        /// </summary>
        private DiscType m_type;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VideoPlaylistRule()
        {
            defaultPlaylistNameIndex = 0;
            // UnKnown matches no case in either switch, so the playlist limit reads as 0 until a
            // known type is recorded.
            m_type = DiscType.UnKnown;
        }

        /// <summary>
        /// 再生リストのあぶれチェック
        /// </summary>
        /// <param name="curNumber">再生リストの数</param>
        /// <param name="type">ディスクタイプ</param>
        /// <returns></returns>
        virtual public int QuantifyPlaylist(int curNumber, DiscType type)
        {
            int number = 0;

            // Recorded even when the type matches no case. Passing such a type makes later
            // GetPlaylistNumberLimit calls return 0.
            this.m_type = type;

            // For example, HDMV with 32 playlists gives 30 - 32 = -2, two over the limit, and
            // DVDVideo with 10 gives 15 - 10 = 5 left. Any other type returns 0.
            switch (type)
            {
                case DiscType.HDMV:
                    number = HDMVVideoPlaylistNumberLimit - curNumber;
                    break;
                case DiscType.DVDVideo:
                    number = DVDVideoPlaylistNumberLimit - curNumber;
                    break;
            }
            return number;
        }

        /// <summary>
        /// 再生リスト中の素材数のあぶれチェック
        /// </summary>
        /// <param name="curNumber">再生リスト中の素材の数</param>
        /// <returns></returns>
        virtual public int QuantifyPlaylistContent(int curNumber)
        {
            // For example, 100 items give 98 - 100 = -2.
            return VideoPlaylistContentsNumberLimit - curNumber;
        }

        /// <summary>
        /// デフォルトの再生リストの名前用の番号取得
        /// </summary>
        /// <returns></returns>
        virtual public int GetDefaultPlaylistNameIndex()
        {
            // Returns 1, 2, 3 and so on across calls.
            return ++defaultPlaylistNameIndex;
        }

        /// <summary>
        /// デフォルトの再生リストの名前用の番号を初期化する
        /// </summary>
        /// <returns></returns>
        virtual public void SetDefaultIndex()
        {
            // After this, the next name-number request returns 1 again.
            defaultPlaylistNameIndex = 0;
        }

        /// <summary>
        /// 再生リストのチャプター数のあぶれチェック
        /// </summary>
        /// <param name="curNumber">再生リスト中の素材の数</param>
        /// <returns></returns>
        virtual public int QuantifyPlaylistChapter(int curNumber)
        {
            return VideoPlaylistChapterNumberLimit - curNumber;
        }

        /// <summary>
        /// 動画素材素材のチャプター数のあぶれチェック
        /// </summary>
        /// <param name="curNumber">チャプター数</param>
        /// <returns></returns>
        virtual public int QuantifyTotalChapter(int curNumber)
        {
            // Unlike the per-playlist chapter check, this subtracts from the larger disc-wide
            // chapter limit.
            return VideoChapterNumberLimit - curNumber;
        }

        /// <summary>
        /// 再生リストの最大数を取得する
        /// </summary>
        /// <returns></returns>
        virtual public int GetPlaylistNumberLimit()
        {
            int limit = 0;

            // Returns the limit for the type recorded by the latest QuantifyPlaylist call, not for
            // a type passed in here.
            switch (m_type)
            {
                case DiscType.HDMV:
                    limit = HDMVVideoPlaylistNumberLimit;
                    break;
                case DiscType.DVDVideo:
                    limit = DVDVideoPlaylistNumberLimit;
                    break;
            }
            return limit;
        }

        /// <summary>
        /// 各再生リストの最大数（アイコン数）を取得する
        /// </summary>
        /// <returns></returns>
        virtual public int GetPlaylistContentsNumberLimit()
        {
            return VideoPlaylistContentsNumberLimit;
        }

        /// <summary>
        /// 各再生リストのチャプターの最大数を取得する
        /// </summary>
        /// <returns></returns>
        virtual public int GetPlaylistChapterNumberLimit()
        {
            return VideoPlaylistChapterNumberLimit;
        }
    }
}
