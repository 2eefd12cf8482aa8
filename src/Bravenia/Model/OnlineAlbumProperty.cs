/*
 * Holds the data of one online album as plain properties, each backed by a private field with no
 * checks of its own. The constructor sets every string field to the empty string, so the string
 * properties read as empty rather than null until they are set. The numeric, boolean and enum
 * fields keep their language defaults of 0, false and the enum's zero value. No property depends
 * on another, so keeping related values consistent is left to whoever sets them.
 */
namespace Bravenia.Model
{
    /// <summary>
    /// オンラインアルバムプロパティクラス
    /// </summary>
    public class OnlineAlbumProperty
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OnlineAlbumProperty()
        {
            m_name = "";
            m_url = "";
            m_thumbnailPath = "";
            m_lastUpdateTime = "";
            m_htmlUrl = "";
        }

        /// <summary>
        /// アルバム名
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// コンテンツ数
        /// </summary>
        public int Count
        {
            // The count is stored as given; nothing in this class keeps it equal to any number of
            // downloaded contents, and it reads 0 until set.
            get { return m_count; }
            set { m_count = value; }
        }

        /// <summary>
        /// アルバムのURL
        /// </summary>
        public string URL
        {
            get { return m_url; }
            set { m_url = value; }
        }

        /// <summary>
        /// サムネイルのパス
        /// </summary>
        public string ThumbnailPath
        {
            get { return m_thumbnailPath; }
            set { m_thumbnailPath = value; }
        }

        /// <summary>
        /// 最終更新日時
        /// </summary>
        public string LastUpdateTime
        {
            get { return m_lastUpdateTime; }
            set { m_lastUpdateTime = value; }
        }

        /// <summary>
        /// アルバムのページのURL
        /// </summary>
        public string HtmlURL
        {
            // Kept apart from URL: the two strings are set and read independently, each empty
            // until assigned.
            get { return m_htmlUrl; }
            set { m_htmlUrl = value; }
        }

        /// <summary>
        /// サービスの種類
        /// </summary>
        public ServiceType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// 公開アルバムのフラグ
        /// </summary>
        public bool Public
        {
            get { return m_public; }
            set { m_public = value; }
        }

        /// <summary>
        /// サムネイルをダウンロードしたフラグ
        /// </summary>
        public bool ThumbnailDownloaded
        {
            // Reads false on a new instance, so a fresh album counts as not downloaded even when
            // ThumbnailPath is already set; the two are not linked here.
            get { return m_thumbnailDownloaded; }
            set { m_thumbnailDownloaded = value; }
        }

        /// <summary>
        /// プロジェクトに登録済みのフラグ
        /// </summary>
        public bool AlreadyRegistered
        {
            get { return m_alreadyRegistered; }
            set { m_alreadyRegistered = value; }
        }

        /// <summary>
        /// アルバムの読み込み元
        /// </summary>
        public AlbumLoadType LoadType
        {
            get { return m_loadType; }
            set { m_loadType = value; }
        }

        /// <summary>
        /// 登録したストリーミングサービスのID
        /// </summary>
        public int ServiceID
        {
            // Reads 0 on a new instance, so an unset ID can't be told apart from a set ID of 0.
            get { return m_serviceId; }
            set { m_serviceId = value; }
        }

        /// <summary>
        /// ダウンロードした順番
        /// </summary>
        public int CurrentIndex
        {
            // Like ServiceID, this reads 0 both before it is set and after a set value of 0.
            get { return m_curIndex; }
            set { m_curIndex = value; }
        }

        #region フィールド

        private string m_name;
        private int m_count;
        private string m_url;
        private string m_thumbnailPath;
        private string m_lastUpdateTime;
        private string m_htmlUrl;
        private ServiceType m_type;
        private bool m_public;
        private bool m_thumbnailDownloaded;
        private bool m_alreadyRegistered;
        private AlbumLoadType m_loadType;
        private int m_serviceId;
        private int m_curIndex;
        #endregion
    }
}
