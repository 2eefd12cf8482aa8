/*
 * Holds everything shown for one imported photo or video as a WPF-bindable model: names, times,
 * codecs, frame positions, location, playlist membership and chapters. It also defines IComparer
 * classes that order these models for a tray view. Most setters store the value and then raise
 * PropertyChanged with the property's name, so bound controls refresh. Title, IsVMPContents,
 * ImporterIndex and the block from VideoFormat to OpenDatetime only store the value. The chapter
 * list and playlist icons are changed through AddChapter, AddPlaylistIcon, DeletePlaylistIcon and
 * RenamePlaylist, each of which raises a change notice. The comparers cast both arguments to
 * MediaFileProperty and read one key property, and PlaylistIconInfo is a separate plain holder
 * with no notifications.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace Bravenia.Model
{
    /// <summary>
    /// メディアファイルプロパティクラス
    /// </summary>
    public class MediaFileProperty : INotifyPropertyChanged
    {
        #region member

        private string fileName;
        private string takenTime;
        private string m_oldTakenTime;      //一部の機種ではJpegの記録日時が更新されないらしくファイルの更新日時にて再設定して退避する為
        private string updateTime;
        private FileState state;
        private FileType fileType;
        private string manufacturer;
        private string model;
        private string playListName;
        private string fileFullPath;
        private string preConvertedPath;
        private ObservableCollection<PlaylistIcon> playListIcons;
        private BitmapSource thumbNail;
        private BitmapSource thumbNailback;
        private BitmapSource m_videoIcon;
        private string size;
        private Collection<Chapter> chapterList;
        private DisplayModel m_playModel;
        /// <summary>
        /// Exposed as ID, and IntCompare uses it as the key for TraySortType.ID; it stays 0 until
        /// assigned.
        /// </summary>
        private int m_contentsID;
        private int m_direction;
        private VideoCodecEnum m_videoCodec;
        private AudioCodecEnum m_audioCodec;
        /// <summary>
        /// m_duration holds the current length, while m_oriDuration keeps the first length given to
        /// the Duration setter while it was still 0 (see Duration).
        /// </summary>
        private long m_duration;
        private long m_oriDuration;
        private string m_channelName;
        private string m_programInfomation;
        private long m_thumbnailFrame;
        private long m_outPointFrame;
        private int m_inPointFrame;
        private int m_bitrate;
        private int m_importerIndex;
        private long m_framerate;
        private long m_frameratebase;
        private Visibility m_videoIconIsVisible;
        private string m_groupGuid;
        private string m_recordingUnit;
        private int m_cutCount;
        private int m_preCutCount;
        private bool m_isNew;

        /// <summary>
        /// Initial value of m_duration set by the parameterless constructor, before any Duration is
        /// assigned.
        /// </summary>
        private const int StillDuration = 3000;
        private const int chapterLimit = 98;

        /// <summary>
        /// Builds a copy field by field. This constructor does not run the parameterless one, so
        /// fields it never assigns keep the CLR defaults rather than the source's values. These
        /// include the title, importer index, video format, URL, open time and the Pre* coordinates
        /// and datum; for example, PreLatitude becomes 0.0 instead of the 300.0 unknown marker.
        /// </summary>
        public MediaFileProperty(MediaFileProperty prop)
        {
            this.fileName = prop.fileName;
            this.takenTime = prop.takenTime;
            m_oldTakenTime = prop.m_oldTakenTime;
            this.updateTime = prop.updateTime;
            this.state = prop.state;
            this.fileType = prop.fileType;
            this.manufacturer = prop.manufacturer;
            this.model = prop.model;
            this.fileFullPath = prop.fileFullPath;
            this.preConvertedPath = prop.preConvertedPath;
            // Collections and bitmaps are copied by reference, not cloned, so the copy and the
            // source share one icon collection and one chapter list; an AddChapter on either one
            // refills the list both see.
            this.playListIcons = prop.playListIcons;
            this.thumbNail = prop.thumbNail;
            m_videoIcon = prop.m_videoIcon;
            this.size = prop.size;
            this.chapterList = prop.chapterList;
            m_playModel = prop.m_playModel;
            m_contentsID = prop.m_contentsID;
            m_direction = prop.m_direction;
            m_videoCodec = prop.m_videoCodec;
            m_audioCodec = prop.m_audioCodec;
            m_duration = prop.m_duration;
            m_oriDuration = prop.m_oriDuration;
            m_channelName = prop.m_channelName;
            m_programInfomation = prop.m_programInfomation;
            m_thumbnailFrame = prop.m_thumbnailFrame;
            m_outPointFrame = prop.m_outPointFrame;
            // InPointFrame has no setter, so this assignment and the field default keep it at 0
            // for every instance.
            m_inPointFrame = 0;     //handycamから同様に取得できないので、常にinは0を返す
            m_bitrate = prop.m_bitrate;
            m_framerate = prop.m_framerate;
            m_frameratebase = prop.m_frameratebase;
            m_videoIconIsVisible = prop.m_videoIconIsVisible;
            m_groupGuid = prop.m_groupGuid;
            m_recordingUnit = prop.m_recordingUnit;
            m_cutCount = prop.m_cutCount;
            m_preCutCount = prop.m_preCutCount;
            m_isNew = prop.m_isNew;
            m_mediaFileType = prop.m_mediaFileType;
            m_frontLine = prop.m_frontLine;
            m_backLine = prop.m_backLine;
            m_typeName = prop.m_typeName;
            m_orientation = prop.m_orientation;
            m_cutOpacity = prop.m_cutOpacity;
            m_latitude = prop.m_latitude;
            m_longitude = prop.m_longitude;
            // From here on the values are read through public getters instead of fields; these
            // getters return their fields unchanged, so the result is the same.
            m_mapDatum = prop.MapDatum;
            m_isPMB = prop.IsPMB;
            m_thumbnailFrameNum = prop.ThumbnailFrameNum;
            m_bHD = prop.IsHD;
            m_bSelected = prop.IsSelected;
            m_bMouseOver = prop.IsMouseOver;
            m_width = prop.Width;
            m_height = prop.Height;
            m_bVMPContents = prop.IsVMPContents;
            m_aspectDen = prop.AspectDen;
            m_aspectNum = prop.AspectNum;
        }
        #endregion

        #region constructor
        /// <summary>
        /// Sets up an empty model: empty chapter and icon collections, so the list methods and
        /// PlayListNameSort work without null checks; a still-image duration; a collapsed video
        /// icon and edge lines; orientation 1; and full cut opacity. Fields are written directly,
        /// so no PropertyChanged is raised here.
        /// </summary>
        public MediaFileProperty()
        {
            // 300.0 lies outside both valid ranges (±90 for latitude, ±180 for longitude), so it
            // cannot be mistaken for a real position.
            m_latitude = 300.0;         //不明
            m_longitude = 300.0;        //不明
            m_preLatitude = 300.0;      //不明
            m_preLongitude = 300.0;     //不明
            m_fileUrl = "";
            m_openDatetime = "";
            m_title = null;
            chapterList = new Collection<Chapter>();
            playListIcons = new ObservableCollection<PlaylistIcon>();
            m_importerIndex = 0;
            m_oriDuration = 0;
            m_videoIconIsVisible = Visibility.Collapsed;
            // Written to the field rather than through Duration, so OriDuration stays 0 and the
            // first later Duration assignment is the one it captures.
            m_duration = StillDuration;
            m_isNew = false;
            m_contentsID = 0;
            m_mediaFileType = MediaFileType.Unknown;
            m_frontLine = Visibility.Collapsed;
            m_backLine = Visibility.Collapsed;
            m_orientation = 1;
            m_cutOpacity = 1.0f;
            m_isPMB = false;
            m_bHD = false;
            m_bSelected = false;
            m_bMouseOver = false;
            m_bVMPContents = false;
        }
        #endregion

        #region public  method

        /// <summary>
        /// プレイリストアイコンを追加するメソッド
        /// </summary>
        /// <param name="value">プレイリストアイコンクラス</param>
        public void AddPlaylistIcon(PlaylistIcon value)
        {
            if (value != null)
            {
                // Icons are matched by PlaylistName with case-sensitive String.Equals, so at most
                // one icon per name is added here; adding "Trip" when "Trip" exists changes
                // nothing, while "trip" is added. When the list is non-empty, value.PlaylistName
                // must not be null, since Equals is called on it.
                bool isExist = false;
                for (int i = 0; i < playListIcons.Count; i++)
                {
                    PlaylistIcon icon = playListIcons[i];
                    if (true == value.PlaylistName.Equals(icon.PlaylistName))
                    {
                        isExist = true;
                        break;
                    }
                }
                if (false == isExist)
                {
                    playListIcons.Add(value);
                }
                // Raised whether or not the icon was added, so listeners are also told about a
                // rejected duplicate.
                this.PropertyChanged(this, new PropertyChangedEventArgs("PlaylistIcons"));
            }
        }

        /// <summary>
        /// プレイリストアイコン削除メソッド
        /// </summary>
        /// <param name="playlistName">プレイリスト名</param>
        public void DeletePlaylistIcon(string playlistName)
        {
            // Count is read once before the loop, and the break right after Remove keeps the loop
            // from indexing past the shortened collection. The break also means only the first
            // icon with that name is removed. Each icon checked must have a non-null PlaylistName.
            int count = playListIcons.Count;
            for (int i = 0; i < count; i++)
            {
                PlaylistIcon icon = playListIcons[i];
                if (true == icon.PlaylistName.Equals(playlistName))
                {
                    playListIcons.Remove(icon);
                    break;
                }
            }
            // Raised even when no icon matched and nothing was removed.
            this.PropertyChanged(this, new PropertyChangedEventArgs("PlaylistIcons"));
        }

        /// <summary>
        /// チャプター追加メソッド
        /// </summary>
        /// <param name="value">メディアファイルチャプター</param>
        /// <returns>成功：True、失敗：False</returns>
        public bool AddChapter(Collection<Chapter> value)
        {
            // A null collection returns false and leaves the current chapters and cut count
            // untouched.
            if (null == value)
            {
                return false;
            }
            // The list is replaced, not extended: it is cleared, then refilled in the given order
            // while m_cutCount is recounted from each chapter's CutState. For example, three
            // chapters with CutState true, false, true give a list of three and a cut count of 2.
            // The caller must pass a collection other than this object's ChapterList, since the
            // clear runs before the copy and would empty it.
            chapterList.Clear();
            m_cutCount = 0;
            foreach (Chapter chap in value)
            {
                if (chap.CutState == true)
                {
                    m_cutCount++;
                }
                chapterList.Add(chap);
            }
            // Only ChapterList is announced; the recount went straight into m_cutCount, so no
            // CutCount notification is raised.
            this.PropertyChanged(this, new PropertyChangedEventArgs("ChapterList"));
            return true;
        }

        /// <summary>
        /// プレイリスト名を変更するメソッド
        /// </summary>
        /// <param name="orgName">プレイリスト名</param>
        /// <param name="newName">新プレイリスト名</param>
        /// <returns></returns>
        public bool RenamePlaylist(string orgName, string newName)
        {
            // Renames only the first icon whose PlaylistName equals orgName (case-sensitive) and
            // returns true; with no match nothing changes and the result is false. The shared
            // PlaylistIcon object is changed in place. newName is not checked against the other
            // icons, so two icons can end up with the same name.
            int count = playListIcons.Count;
            bool ret = false;
            for (int i = 0; i < count; i++)
            {
                PlaylistIcon icon = playListIcons[i];
                if (true == icon.PlaylistName.Equals(orgName))
                {
                    icon.PlaylistName = newName;
                    ret = true;
                    break;
                }
            }
            // Raised even when nothing was renamed.
            this.PropertyChanged(this, new PropertyChangedEventArgs("PlayListIcons"));

            return ret;
        }

        #endregion

        #region property

        private bool m_bVMPContents;
        /// <summary>
        /// Stores the flag only; unlike most setters in this class it raises no PropertyChanged, so
        /// a WPF binding on it is not told of later changes.
        /// </summary>
        public bool IsVMPContents
        {
            set { m_bVMPContents = value; }
            get { return m_bVMPContents; }
        }

        private bool m_bHD;
        public bool IsHD
        {
            set
            {
                m_bHD = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsHD"));
            }
            get { return m_bHD; }
        }

        /// <summary>
        /// This setter and its neighbours raise the notification on every set, even when the value
        /// is unchanged, so handlers may run repeatedly for the same state.
        /// </summary>
        private bool m_bSelected;
        public bool IsSelected
        {
            set
            {
                m_bSelected = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsSelected"));
            }
            get { return m_bSelected; }
        }

        private bool m_bMouseOver;
        public bool IsMouseOver
        {
            set
            {
                m_bMouseOver = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsMouseOver"));
            }
            get { return m_bMouseOver; }
        }

        private string m_title;
        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            // Plain property with no notification; null until assigned, as both constructors leave
            // it.
            get { return m_title; }
            set { m_title = value; }
        }

        /// <summary>
        /// FileName
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set
            {
                fileName = value;
                PropertyChanged(this, new PropertyChangedEventArgs("FileName"));
            }
        }

        /// <summary>
        /// CutOpacity
        /// </summary>
        private double m_cutOpacity;
        public double CutOpacity
        {
            get { return m_cutOpacity; }
            set
            {
                m_cutOpacity = value;
                PropertyChanged(this, new PropertyChangedEventArgs("CutOpacity"));
            }
        }

        /// <summary>
        /// Taken time
        /// </summary>
        public string TakenTime
        {
            // Stored as text; the RecordTime comparer parses it with DateTime.Parse on every
            // comparison. Any value kept here must parse in the current culture for that sort to
            // succeed.
            get { return takenTime; }
            set
            {
                takenTime = value;
                PropertyChanged(this, new PropertyChangedEventArgs("TakenTime"));
            }
        }

        /// <summary>
        /// File state
        /// </summary>
        public FileState State
        {
            get { return state; }
            set
            {
                state = value;
                PropertyChanged(this, new PropertyChangedEventArgs("State"));
            }
        }

        /// <summary>
        /// File type
        /// </summary>
        public FileType Type
        {
            get { return fileType; }
            set
            {
                fileType = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Type"));
            }
        }

        /// <summary>
        /// Manufacturer
        /// </summary>
        public string Manufacturer
        {
            get { return manufacturer; }
            set
            {
                manufacturer = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Manufacturer"));
            }
        }

        /// <summary>
        /// Model
        /// </summary>
        public string Model
        {
            get { return model; }
            set
            {
                model = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Model"));
            }
        }

        /// <summary>
        /// File full path
        /// </summary>
        public string FileFullPath
        {
            get { return fileFullPath; }
            set
            {
                fileFullPath = value;
                PropertyChanged(this, new PropertyChangedEventArgs("FileFullPath"));
            }
        }

        /// <summary>
        /// PlaylistIcon
        /// </summary>
        public ObservableCollection<PlaylistIcon> PlayListIcons
        {
            // Returns the live collection. Changing it directly raises the collection's own
            // CollectionChanged but not this class's PropertyChanged, and bypasses
            // AddPlaylistIcon's duplicate-name check.
            get { return playListIcons; }
        }

        /// <summary>
        /// Thumbnail image
        /// </summary>
        public BitmapSource ThumbNail
        {
            get { return thumbNail; }
            set
            {
                thumbNail = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ThumbNail"));
            }
        }

        /// <summary>
        /// Chapter List
        /// </summary>
        public Collection<Chapter> ChapterList
        {
            // Returns the live list; adding to it directly does not update CutCount, which only
            // AddChapter recounts.
            get { return chapterList; }
        }

        /// <summary>
        /// File size
        /// </summary>
        public string Size
        {
            get { return size; }
            set
            {
                size = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Size"));
            }
        }

        /// <summary>
        /// Play model
        /// </summary>
        public DisplayModel PlayModel
        {
            get { return m_playModel; }
            set
            {
                m_playModel = value;
                PropertyChanged(this, new PropertyChangedEventArgs("PlayModel"));
            }
        }

        /// <summary>
        /// contents id
        /// </summary>
        public int ID
        {
            get { return m_contentsID; }
            set
            {
                m_contentsID = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ID"));
            }
        }

        /// <summary>
        /// update time
        /// </summary>
        public string UpdateTime
        {
            // Like TakenTime, this text is parsed by the UpdateTime comparer each time two items
            // are compared.
            get { return updateTime; }
            set
            {
                updateTime = value;
                PropertyChanged(this, new PropertyChangedEventArgs("UpdateTime"));
            }
        }

        /// <summary>
        /// direction
        /// </summary>
        public int Direction
        {
            get { return m_direction; }
            set
            {
                // The setter adds value to the stored angle instead of replacing it, then wraps
                // the sum. Stored 270, set 180: the sum is 450, and 450 % 360 = 90. Stored 0, set
                // -90: -90 + 360 = 270. Only one 360 is added, so sums below -360 keep the sign of
                // C#'s remainder: -450 gives -90. Setting 0 keeps the angle but still notifies.
                int sum = m_direction + value;
                m_direction = sum;
                if (sum < 0)
                {
                    m_direction = sum + 360;
                }
                m_direction = m_direction % 360;
                PropertyChanged(this, new PropertyChangedEventArgs("Direction"));
            }
        }

        /// <summary>
        /// VideoCodec
        /// </summary>
        public VideoCodecEnum VideoCodec
        {
            get { return m_videoCodec; }
            set
            {
                m_videoCodec = value;
                PropertyChanged(this, new PropertyChangedEventArgs("VideoCodec"));
            }
        }

        /// <summary>
        /// Audio codec
        /// </summary>
        public AudioCodecEnum AudioCodec
        {
            get { return m_audioCodec; }
            set
            {
                m_audioCodec = value;
                PropertyChanged(this, new PropertyChangedEventArgs("AudioCodec"));
            }
        }

        /// <summary>
        /// Duration
        /// </summary>
        public long Duration
        {
            get { return m_duration; }
            set
            {
                m_duration = value;
                // OriDuration takes the first value set while it is still 0: setting 5000 then
                // 3000 leaves Duration 3000 and OriDuration 5000. Setting 0 first leaves
                // OriDuration 0, so the next assignment is the one captured. Only Duration is
                // announced here, even when OriDuration changes too.
                if (0 == m_oriDuration)
                {
                    m_oriDuration = value;
                }
                PropertyChanged(this, new PropertyChangedEventArgs("Duration"));
            }
        }

        /// <summary>
        /// OriDuration
        /// </summary>
        public long OriDuration
        {
            get { return m_oriDuration; }
            set
            {
                // Setting this back to 0 makes the next Duration assignment overwrite it again.
                m_oriDuration = value;
                PropertyChanged(this, new PropertyChangedEventArgs("OriDuration"));
            }
        }

        /// <summary>
        /// Channel name
        /// </summary>
        public string ChannelName
        {
            get { return m_channelName; }
            set
            {
                m_channelName = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ChannelName"));
            }
        }

        /// <summary>
        /// Programme infomation
        /// </summary>
        public string ProgramInfomation
        {
            get { return m_programInfomation; }
            set
            {
                m_programInfomation = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ProgramInfomation"));
            }
        }

        /// <summary>
        /// Thumbnail frame
        /// </summary>
        public long ThumbnailFrame
        {
            get { return m_thumbnailFrame; }
            set
            {
                m_thumbnailFrame = value;
                // Mirrors the value into m_thumbnailFrameNum, so ThumbnailFrame and
                // ThumbnailFrameNum hold the same number whichever one is set, and the copy
                // constructor preserves that.
                m_thumbnailFrameNum = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ThumbnailFrame"));
            }
        }

        /// <summary>
        /// Out point frame
        /// </summary>
        public long OutPointFrame
        {
            get { return m_outPointFrame; }
            set
            {
                m_outPointFrame = value;
                PropertyChanged(this, new PropertyChangedEventArgs("OutPointFrame"));
            }
        }

        /// <summary>
        /// In point frame
        /// </summary>
        public int InPointFrame
        {
            get { return m_inPointFrame; }
        }

        /// <summary>
        /// bit rate
        /// </summary>
        public int Bitrate
        {
            get { return m_bitrate; }
            set
            {
                m_bitrate = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Bitrate"));
            }
        }

        public string PreConvertedPath
        {
            get { return this.preConvertedPath; }
            set
            {
                this.preConvertedPath = value;
                PropertyChanged(this, new PropertyChangedEventArgs("PreConvertedPath"));
            }
        }


        /// <summary>
        /// IntCompare uses this as the key for TraySortType.ImportUnit; it raises no notification
        /// and starts at 0.
        /// </summary>
        public int ImporterIndex
        {
            get { return this.m_importerIndex; }
            set { this.m_importerIndex = value; }
        }


        public long Framerate
        {
            get { return m_framerate; }
            set
            {
                m_framerate = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Framerate"));
            }
        }

        public long FramerateBase
        {
            get { return m_frameratebase; }
            set
            {
                m_frameratebase = value;
                PropertyChanged(this, new PropertyChangedEventArgs("FramerateBase"));
            }
        }

        public BitmapSource VideoIcon
        {
            get { return m_videoIcon; }
            set
            {
                m_videoIcon = value;
                PropertyChanged(this, new PropertyChangedEventArgs("VideoIcon"));
            }
        }

        public Visibility VideoIconIsVisible
        {
            get { return m_videoIconIsVisible; }
            set
            {
                m_videoIconIsVisible = value;
                PropertyChanged(this, new PropertyChangedEventArgs("VideoIconIsVisible"));
            }
        }

        public string RecordingUnit
        {
            get { return this.m_recordingUnit; }
            set
            {
                this.m_recordingUnit = value;
                PropertyChanged(this, new PropertyChangedEventArgs("RecordingUnit"));
            }
        }

        public string GroupGuid
        {
            get { return this.m_groupGuid; }
            set 
            { 
                // StringCompare uses this text as the key for TraySortType.ImportUnit and compares
                // it without regard to case.
                this.m_groupGuid = value;
                PropertyChanged(this, new PropertyChangedEventArgs("GroupGuid"));
            }
        }

        public string OldTakenTime
        {
            get { return m_oldTakenTime; }
            set
            {
                m_oldTakenTime = value;
                PropertyChanged(this, new PropertyChangedEventArgs("OldTakenTime"));
            }
        }


        public int CutCount
        {
            get { return m_cutCount; }
            set
            {
                // Setting this does not touch the chapter list, so it can differ from the
                // chapters' CutState flags until AddChapter recounts it.
                m_cutCount = value;
                PropertyChanged(this, new PropertyChangedEventArgs("CutCount"));
            }
        }

        public int PreCutCount
        {
            get { return m_preCutCount; }
            set
            {
                m_preCutCount = value;
                PropertyChanged(this, new PropertyChangedEventArgs("PreCutCount"));
            }
        }

        public bool IsNew
        {
            get { return m_isNew; }
            set
            {
                m_isNew = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsNew"));
            }
        }

        private MediaFileType m_mediaFileType;
        public MediaFileType FType
        {
            get { return this.m_mediaFileType; }
            set
            {
                // DurationSort reads this value, and MediaFileType.Picture makes DurationSort
                // report 0.
                this.m_mediaFileType = value;
                PropertyChanged(this, new PropertyChangedEventArgs("FType"));
            }
        }


        private bool m_isExitsSamePathFile;
        public bool IsExistsSamePathFile
        {
            get { return this.m_isExitsSamePathFile; }
            set
            {
                this.m_isExitsSamePathFile = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsExistsSamePathFile"));
            }
        }

        private string m_typeName;
        public string TypeName
        {
            get { return this.m_typeName; }
            set
            {
                this.m_typeName = value;
                PropertyChanged(this, new PropertyChangedEventArgs("TypeName"));
            }
        }

        /// <summary>
        /// サムネイル表示フラグ
        /// </summary>
        private bool m_isThumbnailVisible;
        public bool IsThumbnailVisible
        {
            get { return this.m_isThumbnailVisible; }
            set
            {
                this.m_isThumbnailVisible = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsThumbnailVisible"));
            }
        }

        private bool m_isAddChapterFromCache;
        public bool IsAddChapterFromCache
        {
            get { return this.m_isAddChapterFromCache; }
            set
            {
                this.m_isAddChapterFromCache = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsAddChapterFromCache"));
            }
        }

        private Visibility m_frontLine;
        public Visibility FrontLine
        {
            get { return m_frontLine; }
            set
            {
                m_frontLine = value;
                PropertyChanged(this, new PropertyChangedEventArgs("FrontLine"));
            }
        }

        private Visibility m_backLine;
        public Visibility BackLine
        {
            get { return m_backLine; }
            set
            {
                m_backLine = value;
                PropertyChanged(this, new PropertyChangedEventArgs("BackLine"));
            }
        }

        /// <summary>
        /// 向きタグ
        /// 1:Horizontal(normal)
        /// 3:Rotate180
        /// 6:Rotate90
        /// 8:Rotate270
        /// </summary>
        private int m_orientation;
        public int Orientation
        {
            get { return m_orientation; }
            set
            {
                // Stores the raw tag as given, without checking it against the four listed values;
                // it is kept apart from the Direction angle.
                m_orientation = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Orientation"));
            }
        }


        public long DurationSort
        {
            get
            {
                // Pictures report 0 even though a new model holds the still duration in
                // m_duration, so in an ascending sort they come before any video with a positive
                // duration.
                if (MediaFileType.Picture == this.m_mediaFileType)
                {
                    return 0;
                }
                else
                {
                    return m_duration;
                }
            }
        }

        /// <summary>
        /// Joins all playlist names in list order, each followed by a space: icons "A" and "B" give
        /// "A B ", and no icons give an empty string.
        /// </summary>
        public string PlayListNameSort
        {
            get
            {
                string playListName = "";
                if (playListIcons.Count > 0)
                {
                    for (int i = 0; i < playListIcons.Count; i++)
                    {
                        playListName += playListIcons[i].PlaylistName + " ";
                    }
                }

                return playListName;
            }
        }

        public string ManufacturerSort
        {
            get
            {
                string manufacturer = "";
                // Maps a null or empty maker name to an empty string, so this sort key is never
                // null.
                if (!string.IsNullOrEmpty(this.manufacturer))
                {
                    manufacturer = this.manufacturer;
                }
                return manufacturer;
            }
        }

        public string ModelSort
        {
            get
            {
                string model = "";
                // Same null-to-empty mapping as ManufacturerSort, applied to the model name.
                if (!string.IsNullOrEmpty(this.model))
                {
                    model = this.model;
                }
                return model;
            }
        }

        /// <summary>
        /// From here to the end of the region, setters only store the value and raise no
        /// PropertyChanged, so bindings on these properties are not refreshed when they change.
        /// </summary>
        private VideoFormats m_videoFormat;
        public VideoFormats VideoFormat
        {
            get { return this.m_videoFormat; }
            set { this.m_videoFormat = value; }
        }

        private MpegSubType m_mpegSubType;
        public MpegSubType SubType
        {
            get { return this.m_mpegSubType; }
            set { this.m_mpegSubType = value; }
        }

        /// <summary>
        /// AspectNum and AspectDen are kept as two separate integers; nothing here reduces or
        /// checks the ratio, and both are 0 until assigned.
        /// </summary>
        private int m_aspectDen;
        public int AspectDen
        {
            get { return m_aspectDen; }
            set { m_aspectDen = value; }
        }

        private int m_aspectNum;
        public int AspectNum
        {
            get { return m_aspectNum; }
            set { m_aspectNum = value; }
        }

        private string m_thumbnailPath;
        //DBに格納されているサムネイルパス
        public string ThumbnailPath
        {
            get { return m_thumbnailPath; }
            set { m_thumbnailPath = value; }
        }

        private int m_width;
        public int Width
        {
            get { return this.m_width; }
            set { this.m_width = value; }
        }

        private int m_height;
        public int Height
        {
            get { return this.m_height; }
            set { this.m_height = value; }
        }

        private double m_latitude;
        /// <summary>
        /// 緯度
        /// </summary>
        public double Latitude
        {
            get { return m_latitude; }
            set { m_latitude = value; }
        }


        /// <summary>
        /// The Pre* values are a second latitude, longitude and datum kept beside the current ones.
        /// The parameterless constructor marks both latitude and longitude pairs unknown, but the
        /// copy constructor carries over only the current position and datum.
        /// </summary>
        private double m_preLatitude;
        /// <summary>
        /// 緯度
        /// </summary>
        public double PreLatitude
        {
            get { return m_preLatitude; }
            set { m_preLatitude = value; }
        }

        private double m_longitude;
        /// <summary>
        /// 経度
        /// </summary>
        public double Longitude
        {
            get { return m_longitude; }
            set { m_longitude = value; }
        }

        private double m_preLongitude;
        /// <summary>
        /// 経度
        /// </summary>
        public double PreLongitude
        {
            get { return m_preLongitude; }
            set { m_preLongitude = value; }
        }

        private string m_mapDatum;
        /// <summary>
        /// 座標系
        /// </summary>
        public string MapDatum
        {
            get { return m_mapDatum; }
            set { m_mapDatum = value; }
        }
        private string m_preMapDatum;
        /// <summary>
        /// 座標系
        /// </summary>
        public string PreMapDatum
        {
            get { return m_preMapDatum; }
            set { m_preMapDatum = value; }
        }

        private long m_thumbnailFrameNum;
        //サムネイルを選択した時のサムネフレーム
        //※ proxy proxy画像と通常画像は1000フレームに当たる値に差異がある時がある。
        //proxy画像の1000フレームに該当する時間帯は、画像が変わらないためサムネイルを選択しても画像が変わらない。
        //メディアの時間から算出するのではなく、通常画像に該当する値を保持しておく
        public long ThumbnailFrameNum
        {
            get { return m_thumbnailFrameNum; }
            // Keeps m_thumbnailFrame equal to this value, like the ThumbnailFrame setter, but
            // raises no notification, so bindings on ThumbnailFrame are not refreshed through this
            // path.
            set { m_thumbnailFrameNum = value; m_thumbnailFrame = value; }
        }

        private bool m_isOnlineContent;
        /// <summary>
        /// Web取込みファイル判定フラグ
        /// </summary>
        public bool IsOnlineContent
        {
            get { return m_isOnlineContent; }
            set { m_isOnlineContent = value; }
        }

        private bool m_isPMB;
        /// <summary>
        /// PMBファイル判定フラグ
        /// </summary>
        public bool IsPMB
        {
            get { return m_isPMB; }
            set { m_isPMB = value; }
        }

        private string m_fileUrl;
        /// <summary>
        /// WebURL(OnlineContentの場合は登録URL, PMBの場合はMSPサーバ上のファイル位置)
        /// </summary>
        public string FileUrl
        {
            get { return m_fileUrl; }
            set { m_fileUrl = value; }
        }
        /// <summary>
        /// WebOpen日時(OnlineContentの場合はファイル取込日時)
        /// </summary>
        private string m_openDatetime;
        public string OpenDatetime
        {
            get { return m_openDatetime; }
            set { m_openDatetime = value; }
        }
        #endregion

        #region INotifyPropertyChanged メンバ
        /// <summary>
        /// The empty delegate is attached by the field initializer, which runs for both
        /// constructors, so every setter can invoke PropertyChanged directly without a null check.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion
    }

    /// <summary>
    /// 撮影時間ソートクラス
    /// </summary>
    public class RecordTime : IComparer
    {
        public virtual int Compare(Object x, Object y)
        {
            // Orders two models by TakenTime, parsed with DateTime.Parse in the current culture on
            // every call. A non-MediaFileProperty argument throws InvalidCastException, and a null
            // or unparseable TakenTime makes DateTime.Parse throw, which aborts the sort.
            DateTime timex;
            DateTime timey;
            // Stays 0 unless both arguments are non-null, so a null item is reported as equal to
            // anything rather than sorted first or last.
            int result = 0;

            if (x != null && y != null)
            {
                //両方のオブジェクトに値がある場合
                timex = DateTime.Parse(((MediaFileProperty)x).TakenTime);
                timey = DateTime.Parse(((MediaFileProperty)y).TakenTime);

                result = DateTime.Compare(timex, timey);
            }

            return result;
        }

    }
    /// <summary>
    /// 更新時間ソートクラス
    /// </summary>
    public class UpdateTime : IComparer
    {
        /// <summary>
        /// Same rules as RecordTime, but reads UpdateTime: both strings are parsed on each call,
        /// and a null argument compares as equal.
        /// </summary>
        public virtual int Compare(Object x, Object y)
        {
            DateTime timex;
            DateTime timey;
            int result = 0;

            if (x != null && y != null)
            {
                //両方のオブジェクトに値がある場合
                timex = DateTime.Parse(((MediaFileProperty)x).UpdateTime);
                timey = DateTime.Parse(((MediaFileProperty)y).UpdateTime);

                result = DateTime.Compare(timex, timey);
            }

            return result;
        }

    }

    /// <summary>
    /// 文字ソートクラス
    /// </summary>
    public class StringCompare : IComparer
    {
        /// <summary>
        /// Fixed by the constructor; it chooses which string key Compare builds for both items.
        /// </summary>
        private TraySortType m_sortType;

        public StringCompare(
            TraySortType type)
        {
            m_sortType = type;
        }

        private bool m_isDesc;

        #region IComparer メンバ
        /// <summary>
        /// Both arguments are cast to MediaFileProperty, so other types throw InvalidCastException.
        /// Sort types with no string key here (record time, update time, state, type and any
        /// unlisted value such as ID) leave both keys empty, so every pair compares equal.
        /// </summary>
        public virtual int Compare(object x, object y)
        {
            MediaFileProperty propX = (MediaFileProperty)x;
            MediaFileProperty propY = (MediaFileProperty)y;
            string strX = "";
            string strY = "";

            switch (m_sortType)
            {
                // Here the import unit is ordered by the GroupGuid text, while IntCompare orders
                // the same sort type by ImporterIndex.
                case TraySortType.ImportUnit:
                    strX = propX.GroupGuid;
                    strY = propY.GroupGuid;
                    break;
                case TraySortType.RecordTime:
                    //StringComparerの場合は他に判定が無い
                    break;

                case TraySortType.UpdateTime:
                    //StringComparerの場合は他に判定が無い
                    break;

                case TraySortType.FileName:
                    {
                        strX = propX.FileName;
                        strY = propY.FileName;
                    }
                    break;
                case TraySortType.State:
                    //StringComparerの場合は他に判定が無い
                    break;
                case TraySortType.Type:
                    //StringComparerの場合は他に判定が無い
                    break;
                case TraySortType.manufacturer:
                    {
                        strX = propX.Manufacturer;
                        strY = propY.Manufacturer;
                    }
                    break;
                case TraySortType.Model:
                    {
                        strX = propX.Model;
                        strY = propY.Model;
                    }
                    break;
                case TraySortType.PlaylistName:
                    {
                        // Names are joined with no separator, unlike PlayListNameSort, so icons
                        // "A","BC" and "AB","C" both give "ABC" and compare equal.
                        for (int i = 0; i < propX.PlayListIcons.Count; i++)
                        {
                            strX += propX.PlayListIcons[i].PlaylistName;
                        }
                        for (int i = 0; i < propY.PlayListIcons.Count; i++)
                        {
                            strY += propY.PlayListIcons[i].PlaylistName;
                        }
                        break;
                    }
            }

            // Case-insensitive comparison in the current culture. string.Compare ranks null below
            // any string, so an item whose file name, maker, model or GUID is null sorts first in
            // ascending order.
            return string.Compare(strX, strY, true);
        }
        #endregion
    }

    /// <summary>
    /// 整数ソートクラス
    /// </summary>
    public class IntCompare : IComparer
    {
        /// <summary>
        /// The sort type is set once here and used by every later Compare call.
        /// </summary>
        public IntCompare(TraySortType type)
        {
            m_sortType = type;
        }

        private TraySortType m_sortType;

        #region IComparer メンバ
        /// <summary>
        /// Both arguments are cast to MediaFileProperty; a null argument throws only when its key
        /// is read. Sort types with no integer key here leave both values 0, so every pair ties.
        /// </summary>
        public virtual int Compare(object x, object y)
        {
            MediaFileProperty propX = (MediaFileProperty)x;
            MediaFileProperty propY = (MediaFileProperty)y;
            int countX = 0;
            int countY = 0;

            switch (m_sortType)
            {
                case TraySortType.ImportUnit:
                    countX = propX.ImporterIndex;
                    countY = propY.ImporterIndex;
                    break;
                case TraySortType.RecordTime:
                    //IntComparerの場合は他に判定が無い
                    break;

                case TraySortType.UpdateTime:
                    //IntComparerの場合は他に判定が無い
                    break;

                case TraySortType.FileName:
                    //IntComparerの場合は他に判定が無い
                    break;
                case TraySortType.State:
                    {
                        // State and Type are ordered by their enums' numeric values, not their
                        // names, so the order follows the values assigned in each enum.
                        countX = (int)propX.State;
                        countY = (int)propY.State;
                    }
                    break;
                case TraySortType.Type:
                    {
                        countX = (int)propX.Type;
                        countY = (int)propY.Type;
                    }
                    break;
                case TraySortType.manufacturer:
                    //IntComparerの場合は他に判定が無い
                    break;
                case TraySortType.Model:
                    //IntComparerの場合は他に判定が無い
                    break;
                case TraySortType.PlaylistName:
                    //IntComparerの場合は他に判定が無い
                    break;
                case TraySortType.ID :
                    // Orders by the contents ID, which both constructors leave at 0 until it is
                    // assigned.
                    countX = propX.ID;
                    countY = propY.ID;
                    break;
            }

            // CompareTo returns a negative, zero or positive result without subtracting, so large
            // or negative keys cannot overflow.
            return countX.CompareTo(countY);
        }
        #endregion
    }

    /// <summary>
    /// プレイリスト用アイコン表示クラス
    /// </summary>
    public class PlaylistIconInfo
    {
        /// <summary>
        /// Plain holder for one playlist icon slot: whether it is in use, its image, its index and
        /// its playlist name. No property here raises change notifications, and every value starts
        /// at its CLR default.
        /// </summary>
        private bool m_isUsed;
        /// <summary>
        /// 使用中：TRUE　未使用：FALSE
        /// </summary>
        public bool IsUsed
        {
            get { return m_isUsed; }
            set { m_isUsed = value; }
        }

        private BitmapSource m_icon;
        /// <summary>
        /// プレイリストアイコン
        /// </summary>
        public BitmapSource Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }

        private int m_index;
        /// <summary>
        /// インデックス
        /// </summary>
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        private string m_name;
        /// <summary>
        /// プレイリスト名
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
    }
}
