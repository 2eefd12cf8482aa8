namespace Bravenia.Model
{
	/// <summary>
	/// スライドショーの再生リストのルール
	/// </summary>
	public class StillPlaylistRule : IPlaylistRule
	{
        /// <summary>再生リストの最大数</summary>
        static int StillPlaylistNumberLimit        =  5;

        /// <summary>各再生リストの最大数</summary>
        static int StillPlaylistContentsNumberLimit	= 99;

		/// <summary>
		/// No explicit start value; as a field it begins at zero, so the first default number is
		/// still 1.
		/// </summary>
		private int defaultPlaylistNameIndex;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StillPlaylistRule()
		{
			
		}

		/// <summary>
		/// 再生リストのあぶれチェック
		/// </summary>
		/// <param name="curNumber">再生リストの数</param>
		/// <param name="type">ディスクタイプ</param>
		/// <returns></returns>
		virtual public int QuantifyPlaylist(int curNumber,DiscType type)
		{
			// Positive means room remains, negative is the overflow. With 5 allowed and 7
			// playlists the result is -2. The disc type is not used.
			return StillPlaylistNumberLimit - curNumber;
		}

		/// <summary>
		/// 再生リスト中の素材数のあぶれチェック
		/// </summary>
		/// <param name="curNumber">再生リスト中の素材の数</param>
		/// <returns></returns>
		virtual public int QuantifyPlaylistContent(int curNumber)
		{
			// With 99 allowed and 100 items the result is -1.
			return StillPlaylistContentsNumberLimit - curNumber;
		}

		/// <summary>
		/// デフォルトの再生リストの名前用の番号取得
		/// </summary>
		/// <returns></returns>
		virtual public int GetDefaultPlaylistNameIndex()
		{
			return ++defaultPlaylistNameIndex;
		}

		/// <summary>
		/// デフォルトの再生リストの名前用の番号を初期化する
		/// </summary>
		/// <returns></returns>
		virtual public void SetDefaultIndex()
		{
			defaultPlaylistNameIndex = 0;
		}
		/// <summary>
		/// 再生リストのチャプター数のあぶれチェック
		/// </summary>
		/// <param name="curNumber">再生リスト中の素材の数</param>
		/// <returns></returns>
		virtual public int QuantifyPlaylistChapter(int curNumber)
		{
			// Always 0 whatever the count: slideshows have no chapter limit here, so callers never
			// see an overflow.
			return 0;
		}

		/// <summary>
		/// 動画素材素材のチャプター数のあぶれチェック
		/// </summary>
		/// <param name="curNumber">チャプター数</param>
		/// <returns></returns>
		virtual public int QuantifyTotalChapter(int curNumber)
		{
			// Always 0, so the whole-disc chapter check never reports an overflow for slideshows.
			return 0;
		}

		/// <summary>
		/// 再生リストの最大数を取得する
		/// </summary>
		/// <returns></returns>
		virtual public int GetPlaylistNumberLimit()
		{
			return StillPlaylistNumberLimit;
		}
		/// <summary>
		/// 各再生リストの最大数（アイコン数）を取得する
		/// </summary>
		/// <returns></returns>
		virtual public int GetPlaylistContentsNumberLimit()
		{
			return StillPlaylistContentsNumberLimit;
		}
		/// <summary>
		/// 各再生リストのチャプターの最大数を取得する
		/// </summary>
		/// <returns></returns>
		virtual public int GetPlaylistChapterNumberLimit()
		{
			// Zero here means no chapter cap applies to slideshows, not a cap of zero chapters.
			return 0;
		}
	}
}
