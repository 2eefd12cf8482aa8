namespace Bravenia.Model
{
	/// <summary>
	/// タイトルとスライドショーの混在時ルール
	/// </summary>
	public class MixPlaylistRule : IPlaylistRule
	{
		/// <summary>再生リストの最大数</summary>
		const int BDJPlaylistNumberLimit			= 52;     
		/// <summary>各再生リストの最大数（アイコン数）</summary>
		const int BDJPlaylistContentsNumberLimit	= 300;
		/// <summary>ディスクのチャプターの最大数</summary>
		const int BDJChapterNumberLimit				= 2000;
		/// <summary>各再生リストのチャプターの最大数</summary>
		const int BDJPlaylistChapterNumberLimit		= 300;

		/// <summary>
		/// Counter behind the default playlist numbers; it starts at zero so the first number
		/// handed out is 1.
		/// </summary>
		private int defaultPlaylistNameIndex;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MixPlaylistRule()
		{
			defaultPlaylistNameIndex = 0;
		}

		/// <summary>
		/// 再生リストのあぶれチェック
		/// </summary>
		/// <param name="curNumber">再生リストの数</param>
		/// <param name="type">ディスクタイプ</param>
		/// <returns></returns>
		virtual public int QuantifyPlaylist(int curNumber,DiscType type)
		{
			// Returns the room left: positive means space remains, zero means full, negative is
			// the overflow. With 52 allowed and 55 playlists the result is -3. The disc type is
			// ignored for mixed discs.
			return BDJPlaylistNumberLimit - curNumber;
		}

		/// <summary>
		/// 再生リスト中の素材数のあぶれチェック
		/// </summary>
		/// <param name="curNumber">再生リスト中の素材の数</param>
		/// <returns></returns>
		virtual public int QuantifyPlaylistContent(int curNumber)
		{
			return BDJPlaylistContentsNumberLimit - curNumber;
		}

		/// <summary>
		/// デフォルトの再生リストの名前用の番号取得
		/// </summary>
		/// <returns></returns>
		virtual public int GetDefaultPlaylistNameIndex()
		{
			// Pre-increment, so successive calls give 1, 2, 3 and so on until SetDefaultIndex
			// resets the counter.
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
			// Same sign rule as the playlist check: with 300 allowed and 310 chapters the result
			// is -10.
			return BDJPlaylistChapterNumberLimit - curNumber;
		}

		/// <summary>
		/// 動画素材素材のチャプター数のあぶれチェック
		/// </summary>
		/// <param name="curNumber">チャプター数</param>
		/// <returns></returns>
		virtual public int QuantifyTotalChapter(int curNumber)
		{
			// Counts against the whole-disc cap of 2000, which is separate from the per-playlist
			// cap of 300.
			return BDJChapterNumberLimit - curNumber;
		}

		/// <summary>
		/// 再生リストの最大数を取得する
		/// </summary>
		/// <returns></returns>
		virtual public int GetPlaylistNumberLimit()
		{
			return BDJPlaylistNumberLimit;
		}
		/// <summary>
		/// 各再生リストの最大数（アイコン数）を取得する
		/// </summary>
		/// <returns></returns>
		virtual public int GetPlaylistContentsNumberLimit()
		{
			return BDJPlaylistContentsNumberLimit;
		}
		/// <summary>
		/// 各再生リストのチャプターの最大数を取得する
		/// </summary>
		/// <returns></returns>
		virtual public int GetPlaylistChapterNumberLimit()
		{
			return BDJPlaylistChapterNumberLimit;
		}
	}
}
