/*
 * Carries an int count and a playlist name string as a mutable pair with no logic of its own.
 * Neither setter checks its value, so negative counts and null names are stored as given.
 */
namespace Bravenia.Model
{
    /// <summary>
    /// チャプター数に関する情報
    /// </summary>
    public class ChapterExceedInfo {
        #region 変数
        /// <summary>
        /// あぶれた数
        /// </summary>
        private int				m_exceedNum;
        /// <summary>
        /// 分割後の各再生リストの名前
        /// </summary>
        private  string		m_playlistName;
        #endregion

        #region プロパティ
        /// <summary>
        /// プロパティ：あぶれた数
        /// </summary>
        public int ExceedNum
        {
            get { return m_exceedNum; }
            set { m_exceedNum = value; }
        }

        /// <summary>
        /// プロパティ：分割後の各再生リストの名前
        /// </summary>
        public string PlaylistName
        {
            get { return m_playlistName; }
            set { m_playlistName = value; }
        }
        #endregion
    }
}
