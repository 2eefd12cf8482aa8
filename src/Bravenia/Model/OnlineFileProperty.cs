/*
 * Carries the details of one file fetched from an online source: name, URL, two timestamps, size
 * and local path as strings, plus download order, a failure flag, a service ID and an untyped
 * object. There is no logic; each property reads and writes its backing field directly. The
 * constructor sets every string field to an empty string, so those getters do not return null
 * unless a caller assigns null. The int, bool and object fields keep their language defaults of 0,
 * false and null.
 */
namespace Bravenia.Model
{
    /// <summary>
    /// オンラインファイルプロパティクラス
    /// </summary>
    public class OnlineFileProperty
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OnlineFileProperty()
        {
            // Only the string fields are initialised here; CurrentIndex, ServiceId,
            // IsFailedDownload and Dummy start at 0, 0, false and null.
            m_fileName = "";
            m_fileUrl = "";
            m_recordDatetime = "";
            m_openDatetime = "";
            m_size = "";
            m_localFilePath = "";
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        /// <summary>
        /// ファイルのURL
        /// </summary>
        public string FileUrl
        {
            get { return m_fileUrl; }
            set { m_fileUrl = value; }
        }

        /// <summary>
        /// 作成日時
        /// </summary>
        public string UpdateDatetime
        {
            // UpdateDatetime reads and writes m_recordDatetime; the property and field names
            // differ, so trace it by the field.
            get { return m_recordDatetime; }
            set { m_recordDatetime = value; }
        }

        /// <summary>
        /// DUXA外部からオンライン機器のファイルを取得した日時
        /// </summary>
        public string OpenDatetime
        {
            get { return m_openDatetime; }
            set { m_openDatetime = value; }
        }

        /// <summary>
        /// ファイルサイズ
        /// </summary>
        public string Size
        {
            // Size is kept as text, not a number, so any parsing or formatting is left to the
            // caller.
            get { return m_size; }
            set { m_size = value; }
        }

        /// <summary>
        /// ローカルファイル名
        /// </summary>
        public string LocalFilePath
        {
            get { return m_localFilePath; }
            set { m_localFilePath = value; }
        }
        /// <summary>
        /// ダウンロードした順番
        /// </summary>
        public int CurrentIndex
        {
            // Not set by the constructor, so it reads 0 until assigned, the same value a first
            // position would have.
            get { return m_curIndex; }
            set { m_curIndex = value; }
        }

        /// <summary>
        /// サムネイル
        /// </summary>
        public object Dummy
        {
            // Dummy exposes m_thumbnail as a plain object; callers must cast it back to whatever
            // type they stored.
            get { return m_thumbnail; }
            set { m_thumbnail = value; }
        }

        /// <summary>
        /// このファイルが参照に失敗したフラグ
        /// </summary>
        public bool IsFailedDownload
        {
            // Defaults to false, so a file counts as not failed until a caller sets the flag.
            get { return m_isFailedDownload; }
            set {
                m_isFailedDownload = value;
            }
        }

        /// <summary>
        /// Not set by the constructor, so it reads 0 until assigned.
        /// </summary>
        public int ServiceId
        {
            get
            {
                return m_serviceId;
            }
            set
            {
                m_serviceId = value;
            }
        }

        #region フィールド

        /// <summary>
        /// ファイル名
        /// </summary>
        private string m_fileName;

        /// <summary>
        /// ファイルのURL
        /// </summary>
        private string m_fileUrl;

        /// <summary>
        /// 作成日時
        /// </summary>
        private string m_recordDatetime;

        /// <summary>
        /// DUXA外部からオンライン機器のファイルを取得した日時
        /// </summary>
        private string m_openDatetime;

        /// <summary>
        /// ファイルサイズ
        /// </summary>
        private string m_size;

        /// <summary>
        /// ローカルファイル名
        /// </summary>
        private string m_localFilePath;

        /// <summary>
        /// ダウンロードしている順番
        /// </summary>
        private int m_curIndex;

        /// <summary>
        /// サムネイル
        /// </summary>
        private object m_thumbnail;

        /// <summary>
        /// このファイルが参照に失敗したフラグ
        /// </summary>
        private bool m_isFailedDownload;

        /// <summary>
        /// 登録したストリーミングサービスのID
        /// </summary>
        private int m_serviceId;
        #endregion
    }
}
