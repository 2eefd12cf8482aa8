using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Bravenia.Utility;
using System.IO;
using System.Collections;
using System.Windows;
using Bravenia.Interfaces;
using System.Windows.Threading;
using System.Runtime.CompilerServices;

namespace Bravenia.Model
{
    /// <summary>
    /// MediaFileManager Component IF class
    /// </summary>
    public partial class ResourceEditor : IResourceEditor, IDisposable
    {
    #region Delegate

        public delegate void AddFiles(ArrayList arg);

        public delegate SourceAddError AsyncAddConvertedFiles(ArrayList fileList, PlaylistData playlist);

        public delegate void GetImageThumbnails(Collection<MediaFileProperty> arg);

        public delegate void AsyncAddErrorInfoFromPMB(Collection<MediaFileAddInfo> addInfo,Collection<ErrorInfo> errorList);

        // Multi Progress Thread
        private bool m_bMtrayModel = false;
        /// <summary>
        /// Set by ClearChapterNum, and cleared by the next AddMediaFile after it rebuilds the
        /// chapter count.
        /// </summary>
        private bool m_bMTray2LogicModel = false;
        /// <summary>
        /// Released by AddMediaFileToPlaylist in multi-thread mode; AddMediaSource waits on it.
        /// </summary>
        private AutoResetEvent m_PmbEvent = null;
        /// <summary>
        /// Errors from several adding threads are collected here and reported once, after the last
        /// thread.
        /// </summary>
        private Collection<ErrorInfo> m_errorMutiAddSource = null;

        // EventClustering
        private int m_iThreadNum = 0;
        private bool m_bMTrayEventCluster = false;
        private bool m_bMutilEventCluster = false;
        /// <summary>
        /// Calls made so far in a multi event clustering run, compared with
        /// m_iMutilEventClusterNum.
        /// </summary>
        private int m_iMultiCount = 0;
        private int m_iMutilEventClusterNum = 0;
        private Collection<ErrorInfo> m_mutiErrorEventCluster = null;

    #endregion

        /// <summary>
        /// Runs on the dispatcher thread to deliver the errors collected from several threads in
        /// one report.
        /// </summary>
        public void AddErrorInfoFromPMB(Collection<MediaFileAddInfo> addInfo, Collection<ErrorInfo> errorList)
        {
            foreach (MediaFileAddInfo info in addInfo)
            {
                info.FinishedAddingFile();
                info.SourceAddErrorInfo(errorList);
    
            }
        }

        /// <summary>
        /// Clear the multi error information list
        /// </summary>
        public virtual void ClearMultiErrorInfoList()
        {
            if (null != m_errorMutiAddSource)
            {
                m_errorMutiAddSource.Clear();
            }
        }

        // Constant variables
        private const string GIF = "gif";
        private const string DVRMS = "dvr-ms";
        private const string Begin = "Begin";
        private const string End = "End";

        // Registry key of the general settings
        private const string SubKey = "SOFTWARE\\Sony Corporation\\Click to Disc Editor\\1.0\\General";

        // Max chapters allowed by model, current setting is 2000
        private const int ChapterCountLimit = 2000;

        // Max total chapters allowed by modle, current setting is 3000
        private const int TotalChapterCountLimit = 3000;

        // Max picture number allowed by model, current setting is 10000
        private const int PictureCountLimit = 10000;

        // Max chapter number for one movie
        internal const int OneMovieChapterLimit = 98;

        // Max mediafile numbers for one par
        private const int FragmentSize = 100;

        // Min mediafile duraction,currently is 1s
        private const long timeLimit = 1000;

        // Value in registry the key is "FragmentSize"
        private const string Fragment = "FragmentSize1";

        // 29.97 in SD video
        private const float NFrameRate = 29.97f;

        // The base number of the id of the item which is added to the source tray
        private const int IDBase = 10000;

        // The base number of the id of the content which is added to the project
        private const int ContentIDBase = 100;

        #region member

        // Store all the pictures and movies
        private ObservableCollection<MediaFileProperty> m_data;

        // Store IPlaylistDataManager
        private Collection<IPlaylistDataManager> m_dataManager;

        // Define the storage of all pictures
        private DiscType m_type;

        // Icons to indicate in which playlist the the file is added
        private ArrayList m_icons;

        // Enumerator for searching the IPlaylistDataMnagers
        private IEnumerator<IPlaylistDataManager> m_enum;

        // IF object of MediaFileManager Component
        private MediaFileManager m_manager= null;

        // Global mediafile ID value, used to generate the ID for every processed file
        private int curID = IDBase;

        // The files in the processe
        private ArrayList m_toBeConvertedFiles;
        
        // .dvr-ms icon
        private BitmapSource m_videoIcon;

        // BlankIcon
        private BitmapSource m_blankIcon;

        private int m_index;
        private FileType m_displayFileType;

        private int m_importerIndex;

        /// <summary>
        /// Display model of the thumbnails, Thumbnail and Detail
        /// </summary>
        private DisplayModel m_model;

        /// <summary>
        /// Playlist which the processing files belong to.
        /// </summary>
        private object m_curPlaylist;
        private PlaylistData m_evcPlaylist;

        /// <summary>
        /// Playlist object for one event clustering/no event cluster action
        /// </summary>
        private Collection<PlaylistData> m_clusterPlaylists = null;

        // Index for rename
        int renameIndex = 1;

        private volatile bool isEventClustering = false;
        private string m_defaultPlaylistName;

        private string m_picturePlaylistName;
        private  int nameIndex = 1;

        // The object to communicate with data manager
        private Collection<MediaFileAddInfo> m_addInfo;

        // The object to communicate with ProgressInfo
        private Collection<ProgressInfo> m_progressInfo;

        // Whether the dispatch is from ProjectImporter
        // Filf flag when setting m_index from imported project
        private bool m_isFromImporter;
        private bool m_isDesc;
        private DiscChangeOpeType m_discChangeOpeType;

        // the media files added in current processif
        private int m_curChapterCount;

        // the media files added in current processif
        private int m_curTotalChapterCount;

        // the media files added in current processif
        private int m_curPictureCount;

        // The lastest File index of the m_dataset
        private int m_curIndex;

        // Need to inform the UI about the changed status or not
        private bool m_isNeedInformUI;

        // Error info temporarily stored according to error type
        private Collection<ErrorInfo> m_sourceError;

        // Current group's converted file number
        private Collection<int> m_curFoldersConvertedFilesNum;

        // Store the thumbnail which being processed
        private Collection<MediaFileProperty> m_thumbnail;

        // Used for get set updatedtime and filenote from xml
        private DispatcherOperation m_operator = null;

        #endregion

        #region Code for thread

        // Current files
        private ArrayList m_curFiles = null;

        // Current files
        private ArrayList m_curCommonFiles = null;

        // Time limit for DVR-MS vedio
        private long m_timetSpecial;

        // Current StillContents Count
        private int m_curStillContentsCount;

        // Current  Sourcetray Chapter Count
        private int m_curSourcetrayChapter;

        // Current Playlist Chapter Count
        private int m_curPlaylistChapter;

        // index of file processed currently
        private int m_convertedFileIndex;

        // flag to identify the processing layer is error or not
        private bool m_isError;

        // whether the file in the processing list is buttom layer or not
        // True while no file worker runs, so an add of files that only need converting can finish.
        private volatile bool m_isFinishedAddingFile = true;

        // whether the converted file in the processing list is buttom layer or not
        private volatile bool m_isFinishedAddingConvertedFile = false;

        // dispatcher
        private Dispatcher m_dispatcher;

        // The processing threads of current
        private Collection<Thread>m_curThreads;

        // The processing threads of converted file
        private Collection<Thread> m_convertedFilesThreads;

        // Held while an add worker changes curID or the chapter and picture counters.
        private object m_addLock = new object();

        // Number of the file need to added
        private int m_curFilesCount;

        // Number of the file have been added
        private int m_handledFilesCount;

        // Add file index
        private ArrayList m_curDataset;

        //The identity of suspend operation
        private volatile bool m_isSuspend = false;

        // Whether cancel the getting thumbnail status or not
        private volatile bool m_isStopGettingThumbnail = false;

        // Resume or suspend the current operation
        private ManualResetEvent m_manualEvent;

        // Current file serie Converted
        private ManualResetEvent m_batchEvent;

        // 用于Eventcluster后的取得缩略图的线程的中止动作
        private ManualResetEvent m_thumbnailEvent;

        /// <summary>
        /// Output GroupID
        /// </summary>
        private string m_guid = null;

        private Thread m_thumbnailThread;
        private ArrayList m_midFileNum;
        private int m_curFragmentSize;

        // temporarily to store the movie chapter overflow media file,
        // if the chapter number overflows the capicity, they will be added to the end of Model
        private ArrayList m_overflowData;

        // Get the proper framerate by special time stored in REG_predataid0107.TMP
        private System.ValueType m_time;
        private string m_specialTime;

        // For getting information from registry editor
        private RegistryEditor m_registryEditor;
        private Boolean m_isUsePointFrame;

        #endregion


        #region IResourceEditor Members 

        private void ReleaseManager()
        {
            m_manager.UnInit();
        }

        #endregion

        /// <summary>
        /// Add media files to model
        /// </summary>
        /// <param name="mediaFileList">Media files list to be added</param>
        /// <param name="playList">Playlist which will accept media files</param>
        /// <param name="isCopyModel">Is copied to model or not, if true, files will be copied to source tray, else, files will be added </param>
        /// <returns>Object of SourceAddError, if files are added successfully, the value would be Success, else, returns error code</returns>
        public virtual SourceAddError AddMediaFile(ArrayList mediaFileList, PlaylistData playListName, [MarshalAs(UnmanagedType.U1)] bool isCopyModel)
        {
            if (null != mediaFileList && 0 < mediaFileList.Count)
            {
                // Only the importer passes IDs as Int32 values; they are replaced in the list by
                // the tray properties with those IDs.
                if (mediaFileList[0].GetType().ToString().EndsWith("Int32"))
                {
                    // 这里临时记录下将要被改的值，以例后面的比较,这里其实都会改成相同的值
                    // The temporary record here will be changed back to the value where  compared later
                    // Actually they will be the same.

                    // Only the media property from procject importer is Int32 type
                    int cnt = mediaFileList.Count;

                    for (int i = 0; i < cnt;i++)
                    {
                       // 得到被处理文件的实例
                       // Get the instance of the handled file
                       MediaFileProperty prop = this.GetMediaFilePropertyInstance((int)mediaFileList[i]);

                       // 这里的比较用于使程序能够得到已经在Sourcetray中的文件之中是否改变了且在Project中时要恢复的Chapter
                       // The comparisition is used to handle the comparision between the Chapter already in the Sourcetry 
                       // to see if it has changed. If it has changed, the Chapter will be recovered to the one in Project.
                       foreach (Chapter chapter in prop.ChapterList)
                       {
                           // 因为当初。Sourcetray文件的导入就是通过从导入文件得到的Chapter的容器个数，所以
                           //这里要进行相等比较的两个值是不会相等的，因为一个是估计数，一个实际导入的最小数
                           //The count of Chapter getting from importer file is estimative, so the 
                           //comparition will never be equal, one is estimative value, the other is the least value.
                           if (chapter.ThumbnailFrameNum > 0 && chapter.ThumbnailFrameNum != prop.ThumbnailFrameNum)
                           {
                               // Chapters whose thumbnail frame differs from the file's are marked
                               // as edited.
                               chapter.IsEdited = true;
                           }
                       }

                       // 处理被要导入的文件是否已经在Sourcetray里面，如果是那么得到其ID
                       // Handle whether the file to be add is already in the Sourcetray, if yes,retrive its ID.
                       if (prop.ID < IDBase)
                       {
                           // IDs below IDBase are not tray IDs, so the file gets the next tray ID.
                           prop.ID = this.curID++;
                       }

                       // Replaces the value back
                       mediaFileList[i] = prop;
                    }
                }
            }

            // 这部分的判断用于，如果复制文件的时候，已经到达了Chapter的上限，就不会继续进行复制动作，还有
            // 会确认复制文件行为是否超过上限了
            // The following senration is to handel, if the source tray has come to the upper limit,
            // then copy the file no more, and check if the action will exceed the upper limit 
            bool isChapterLimitReachedAlready =true;
            bool isChapterLimitExceeded = false;

            // The limit counts as reached only when the count equals ChapterCountLimit exactly.
            isChapterLimitReachedAlready = (this.m_curChapterCount == ResourceEditor.ChapterCountLimit);

            if (isCopyModel)
            {
                // When the limit is already reached, every movie that is in no playlist is dropped
                // and the error is reported once.
                ArrayList tempList = new ArrayList();
                // 如果存在一个无Project指定的Movie文件的话，并且Chapter数量已经到达了能增加的上限值，
                // 那么此文件不会增加到Chaperのリスト中去。
                //If there is no project sets the Movie file, and the Chapter number has
                //reached the upper limit. The files will not be added to the Chapter List.
                //The check is very important, because if the Chapter number has reached the upper
                //limit, if the way of adding movie file is adding one Chapter every time a Chapter 
                //is added(One chapter structure created), it will add one chapter each time until 2000
                //and will not be added anymore. In this way, it will create mess, because it will 
                //not add all the movie information to Chapter List one time, so it should check once 
                //before adding information
                if (IsExistsUnUsedMovieFile(mediaFileList) && isChapterLimitReachedAlready)
                {
                    // 通知为Failed to add chapter due to chapter counter limit
                    // 仅当Chapter数量已经到达上限的时候
                    // Give the report for failed to add chapter due to chapter counter limit
                    // Only when the Chapter count has reached the upper limit
                    this.ErrorHandle(SourceAddError.SourceTrayChapterLimitNumberAlreadyReached, "");

                    // 临时生成一个存储MediaFileProperty列表，复制不加入的文件
                    // Temporarily create a MediaFileProperty list, not to add files.
                    foreach (MediaFileProperty prop in mediaFileList)
                    {
                        // Movie files which are not in any playlist are not copied
                        if (prop.Type == FileType.movie && prop.PlayListIcons.Count == 0)
                        {
                            // 复制这方面不会进行处理
                            // This part is not for copy
                            continue;
                        }

                        // 一般性处理文件 
                        // General action on files
                        tempList.Add(prop);
                    }

                    // 取得临时生成一个存储MediaFileProperty列表
                    // Retrieve temporarily generated MediaFileProperty list
                    mediaFileList = tempList;
                }
                else
                {

                    // 临时生成一个存储MediaFileProperty列表，复制不加入的文件
                    // Temporarily create a MediaFileProperty list, not to add files.
                    foreach (MediaFileProperty prop in mediaFileList)
                    {
                        // Movie files which are not in any playlist
                        if (prop.Type == FileType.movie && prop.PlayListIcons.Count == 0)
                        {
                            // 处理Chapter相加或者增加文件个数 
                            // Handle adding a chapter
                            int chapterCount = prop.CutCount > 0 ? prop.CutCount : 1;

                            // 判断是否超过Chapter的上限
                            // Check if exceeds the upper limit
                            int newChapterCount = chapterCount + this.m_curChapterCount;
                            
                            // A movie's chapters are counted once, when it enters its first
                            // playlist. A movie that would go past 2000 is dropped and later ones
                            // may still fit.
                            if (newChapterCount > ResourceEditor.ChapterCountLimit)
                            {
                                // 文件的处理记号
                                // Flag on hadling the file
                                isChapterLimitExceeded = true;
                                
                                continue;
                            }
                            else
                            {
                                this.m_curChapterCount = newChapterCount;
                            }
                        }

                        // 一般性处理文件 
                        // General action on files
                        tempList.Add(prop);
                    }

                    // 取得临时生成一个存储MediaFileProperty列表
                    // Retrieve temporarily generated MediaFileProperty list
                    mediaFileList = tempList;
                }
            }

            // 根据是否是PMB事件集群判断是否需要刷新已经处理过的文件
            // Judge whether the already handled files need refreshing according to the event clustering
            if (this.m_bMTray2LogicModel)
            {
                // ClearChapterNum zeroes the counters and sets this flag, so the next call
                // rebuilds m_curChapterCount from this list. The flag is then cleared, so the
                // rebuild happens once.
                bool  isChpterOverLimt = false;
                ArrayList tempList = new ArrayList();
                foreach (MediaFileProperty prop in mediaFileList)
                {

                    if (prop.Type == FileType.movie && prop.PlayListIcons.Count == 0)
                    {
                        // 处理Chapter相加或者增加文件个数 
                        // Handle adding a chapter
                        int chapterCount = prop.CutCount > 0 ? prop.CutCount : 1;

                        // 判断是否超过Chapter的上限
                        // Check if exceeds the upper limit
                        int newChapterCount = chapterCount + this.m_curChapterCount;

                        if (newChapterCount > ResourceEditor.ChapterCountLimit)
                        {
                            isChpterOverLimt = true;
                            continue;
                        }
                        else
                        {
                            this.m_curChapterCount = newChapterCount;
                        }
                    }

                    // 一般性处理文件 
                    // General action on files
                    tempList.Add(prop);
                }

                mediaFileList = tempList;

                m_bMTray2LogicModel = false;

                if (isChpterOverLimt)
                {
                    // 文件的处理记号
                    // Flag on hadling the file
                    this.ErrorHandle(SourceAddError.SourceTrayChapterLimitNumberReached, "");
                }

            }

            // Every manager receives the same list; each error is recorded and the manager is
            // marked as holding the latest playlist.
            m_enum = m_dataManager.GetEnumerator();

            Collection<ErrorInfo> sourceError =  new Collection<ErrorInfo>();
            while (m_enum.MoveNext()) 
            {
                Collection<ErrorInfo> errorInfo = m_enum.Current.AddMediaFile(mediaFileList, playListName, false, isCopyModel);
                if (errorInfo.Count > 0)
                {
                    foreach (ErrorInfo error in errorInfo)
                    {
                        ErrorHandle(error.Error, error.RelateFiles);
                    }
                    
                    m_enum.Current.SetLatestPlaylistFlag();
                }
            }

            // 处理复制件时的提示超过上限 
            // Handle the case when the copy action exceeds the upper limit.
            if (isCopyModel && isChapterLimitExceeded)
            {
                // After the add, the chapters of movies that still have no playlist icon are taken
                // back out of the count.
                MediaFileProperty lastProp = null;

                foreach (MediaFileProperty prop in mediaFileList)
                {
                    lastProp = prop;

                    // 处理Chapter相加或者增加文件个数 
                    // Handle adding a chapter
                    if (prop.Type == FileType.movie && prop.PlayListIcons.Count == 0)
                    {
                        int chapterCount = prop.CutCount > 0 ? prop.CutCount : 1;

                        // 把因为复制进来的Chapter的数量进行先相加
                        // 然后减去，到判断是否超过Chapter的上限时
                        // 再次应用相加后数值进行处理
                        // Add the different copied Chapter number, and deduct it
                        // later when it comes to check the upper limit, the processed 
                        // number will be applied
                        m_curChapterCount = m_curChapterCount - chapterCount;
                    }
                }


                // The copy error is reported only when the count equals the limit exactly, and it
                // names the last file in the list.
                if (this.m_curChapterCount == ResourceEditor.ChapterCountLimit)
                {
                    // 处理复制件时的提示超过上限 
                    // Handle the case when the copy action exceeds the upper limit.
                    ErrorHandle(SourceAddError.SourceTrayChapterLimitNumberReachedDuringCopyAction, lastProp.FileFullPath);
                }
            }

            // 计数displaycounter的情况值位移位
            // Count the situation for displaycounter, set displacement bit
            foreach (ErrorInfo errorInfo in m_sourceError)
            {
                // Errors of this kind get 1 inserted at the head of RelateFiles before they reach
                // the UI; other errors pass unchanged.
                if (errorInfo.Error == SourceAddError.SourceTrayChapterLimitNumberExceeded)
                {
                    errorInfo.RelateFiles.Insert(0, 1);
                }

                sourceError.Add(errorInfo);
            }

            // 把错误状态的信息返回到UI层面
            // Set the error information and return to the UI level
            foreach (MediaFileAddInfo info in m_addInfo)
            {
                info.FinishedAddingFile();
                info.SourceAddErrorInfo(sourceError);
            }

            // 把对Sourtray操作后的剩余错误信息去台
            // Remove the reamaining error information to the tretry
            m_sourceError.Clear();

            return SourceAddError.Succeed;
        }

        /// <summary>
        /// Delete media files from MediaFileManager Component
        /// </summary>
        /// <param name="fileList">Media files list</param>
        /// <returns>Boolean value</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool DeleteMediaFile(ArrayList fileList, PlaylistData playlistName)
        {
            // The cache is emptied before any file is removed.
            this.m_manager.EmptyCache();

            // Handle adding a chapter
            foreach (MediaFileProperty prop in fileList)
            {
                // Chapters are taken back before the managers delete, while the icon list still
                // includes this playlist. A count of one means the movie is leaving its last
                // playlist.
                if (prop.Type == FileType.movie && prop.PlayListIcons.Count == 1)
                {
                    int chapterCount = prop.CutCount > 0 ? prop.CutCount : 1;

                    this.m_curChapterCount = this.m_curChapterCount - chapterCount;
                }
            }

            bool isDeleted = false;
            m_enum = m_dataManager.GetEnumerator();

            if (m_enum.MoveNext())
            {
                do
                {
                    // Every manager is called; true when any manager deleted.
                    isDeleted = m_enum.Current.DeleteMediaFile(fileList, playlistName) | isDeleted;
                }
                while (m_enum.MoveNext());
            }

            return isDeleted;
        }

        /// <summary>
        /// Create a new playlist
        /// </summary>
        /// <param name="type">Indicates the PlaylistData stores picture or movie</param>
        /// <param name="playlistName">The playlist name</param>
        /// <param name="isAddModel">Is add model or not.</param>
        /// <returns>The created playlist.</returns>
        public virtual PlaylistData CreatePlaylist(FileType type, string playlistName, [MarshalAs(UnmanagedType.U1)] bool isAddModel)
        {
            PlaylistData playlist = null;

            m_enum = m_dataManager.GetEnumerator();

            if (m_enum.MoveNext())
            {
                do
                {
                    // The first manager that creates a playlist wins, and the clustering flag is
                    // passed on to it.
                    playlist = m_enum.Current.CreatePlaylist(type, playlistName, isAddModel, this.isEventClustering);
                   
                    if (null != playlist)
                    {
                        break;
                    }
                }
                while (m_enum.MoveNext());
            }


            return playlist;
        }

        /// <summary>
        /// Move media files in one playlist
        /// </summary>
        /// <param name="playlist">The playlist wants to be sorted</param>
        /// <param name="from">Original files number</param>
        /// <param name="to">Destination files number</param>
        /// <returns>Boolean value</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SortMediaFile(PlaylistData playlist, int from, int to)
        {
            return playlist.SortMediaFile(from, to);
        }


        /// <summary>
        /// Delete playlist operation
        /// </summary>
        /// <param name="playListName">playlist name to be deleted.</param>
        /// <returns>trhe if deletion succeed or false if failed.</returns>
        [return:MarshalAs(UnmanagedType.U1)]
        public virtual bool DeletePlaylist(PlaylistData playlist)
        {
            foreach (MediaFileProperty prop in playlist.ContentsData)
            {

                // As with single deletions, a movie is uncounted only if this playlist is its last
                // one; the total keeps it while it stays in the tray.
                if (prop.Type == FileType.movie && prop.PlayListIcons.Count == 1)
                {
                    int chapterCount = prop.CutCount > 0 ? prop.CutCount : 1;

                    this.m_curChapterCount = this.m_curChapterCount - chapterCount;
                }
            }

            bool isDeleted = false;
            m_enum = m_dataManager.GetEnumerator();

            if (m_enum.MoveNext())
            {
                do
                {
                    // Deletion stops at the first manager that deletes the playlist.
                    isDeleted = m_enum.Current.DeletePlaylist(playlist);
                }
                while (!isDeleted && m_enum.MoveNext());
            }

            return isDeleted;
        }

        /// <summary>
        /// Rename the playlist by playlist object and playlist name string
        /// </summary>
        /// <param name="orgPlaylist">The playlist object</param>
        /// <param name="curPlaylistName">New playlist name</param>
        /// <returns>1 for success, 0 for fail and 2 for the playlist name already exists</returns>
        public virtual int RenamePlaylist(PlaylistData orgPlaylist, string curPlaylistName)
        {
            int rtn = 0;

            // During event clustering the name only has to differ from the playlists made in this
            // run, and 1 is returned without asking the managers.
            if (isEventClustering)
            {
                this.nameIndex = 1;

                orgPlaylist.Name = this.GetPlaylistName(curPlaylistName);

                return 1;
            }

            m_enum = m_dataManager.GetEnumerator();

            if (m_enum.MoveNext())
            {
                do
                {
                    // The managers are asked in order until one returns a positive result.
                    rtn = m_enum.Current.RenamePlaylist(orgPlaylist, curPlaylistName, this.isEventClustering);
                }
                while (rtn <= 0 && m_enum.MoveNext());
            }


            return rtn;
        }

        /// <summary>
        /// Sort playlist in UI layer
        /// </summary>
        /// <param name="tray">Tray type</param>
        /// <param name="from">Original file index</param>
        /// <param name="to">Destination file index</param>
        /// <returns>True for success, false for fail</returns>
        [return:MarshalAs(UnmanagedType.U1)]
        public virtual bool SortPlaylist(FileType type, int from, int to)
        {
            bool rtn = false;

            m_enum = m_dataManager.GetEnumerator();

            if (m_enum.MoveNext())
            {
                do
                {
                    // Every manager sorts; true when any manager sorted.
                    rtn = m_enum.Current.SortPlaylist(type, from, to) | rtn;
                }
                while (m_enum.MoveNext());
            }

            return rtn;
        }

        /// <summary>
        /// Rotate the picture
        /// </summary>
        /// <param name="pictureList">The list contains all the pictures information</param>
        /// <param name="rotateDirection">Direction</param>
        /// <returns>Boolean value</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool PictureRotate(ArrayList pictureList, int rotateDirection)
        {
            // Collection storing all PlaylistData information
            Collection<PlaylistData> allPlaylists = new Collection<PlaylistData>();

            // Collection storing all the pictures information need to be refreshed
            ArrayList relatedPictureList = new ArrayList();
            TransformedBitmap rotatedPicture;

            // Get all playlist data
            this.GetPlaylistData(allPlaylists);

            bool state = true;

            this.m_manager.EmptyCache();

            // Get all pictures which possibly need to be refreshed
            foreach (MediaFileProperty file in pictureList)
            {
                // Movies in the list are ignored.
                if (file.Type == FileType.movie)
                {
                    continue;
                }

                // Add all pictures to refresh
                if (null != this.IsExists(file.FileFullPath))
                {
                    // In multi-thread mode IsExists returns null, so tray entries are then only
                    // reached through the playlists.
                    if (!relatedPictureList.Contains(file))
                    {
                        relatedPictureList.Add(file);
                    }
                }
            }

            foreach (PlaylistData playlist in allPlaylists)
            {
                if (playlist.Type == FileType.movie)
                {
                    continue;
                }

                // Every copy in a picture playlist with the same path is rotated too, and each
                // copy is handled only once.
                foreach (MediaFileProperty file in pictureList)
                {
                    // Check in all playlist to find if there are related pictures need to refresh.
                    // Cases like the pictures which may exist in multiple playlists, need to be
                    // checked in all playlist. Only the pictures with the same "FileFullPath"
                    // will be handled
                    foreach (MediaFileProperty fileTemp in playlist.ContentsData)
                    {
                        if (fileTemp.FileFullPath.Equals(file.FileFullPath))
                        {
                            if (!relatedPictureList.Contains(fileTemp))
                            {
                                relatedPictureList.Add(fileTemp);
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < relatedPictureList.Count; i++)
            {
                // Store the total rotate direction of the picture
                MediaFileProperty relatedPicture = (MediaFileProperty)relatedPictureList[i];

                // Direction is set to rotateDirection as given, not added to the old value.
                relatedPicture.Direction = rotateDirection;

                // Rotate the thumbnail of relatives pictures
                rotatedPicture = new TransformedBitmap();

                try
                {
                    rotatedPicture.BeginInit();
                    rotatedPicture.Source = relatedPicture.ThumbNail;
                    rotatedPicture.Transform = new RotateTransform(rotateDirection);
                    rotatedPicture.EndInit();

                    relatedPicture.ThumbNail = rotatedPicture;
                }
                catch (InvalidOperationException)
                {
                    // A failure leaves that thumbnail as it was and makes the result false, but
                    // the remaining pictures are still rotated.
                    state = false;
                }
            }

            return state;
        }

        /// <summary>
        /// Get the IPlaylistDataManager instance and return to UI
        /// </summary>
        /// <param name="tray">Tray type</param>
        /// <returns>Object of ObservableCollection<PlaylistData></returns>
        public virtual ObservableCollection<PlaylistData> GetUIBindingData(FileType type)
        {
            ObservableCollection<PlaylistData> UIbinding = null;

            m_enum = m_dataManager.GetEnumerator();

            if (m_enum.MoveNext())
            {
                do
                {
                    // The first manager that returns a non-null collection wins.
                    UIbinding = m_enum.Current.GetUIBindingData(type);
                }
                while (UIbinding == null && m_enum.MoveNext());
            }

            return UIbinding;
        }

        /// <summary>
        /// Add media files by full path list and playlist name
        /// </summary>
        /// <param name="playListName">Playlist name to be added new media files</param>
        /// <param name="fileList">File list</param>
        /// <returns>Media file object without thumbnail</returns>
        public virtual ArrayList AddMediaSource(ArrayList fileList,  PlaylistData playlist, [MarshalAs(UnmanagedType.U1)]bool isFromImporter, [MarshalAs(UnmanagedType.U1)]bool isFromProject, ref SourceAddError error)
        {
            // On a null list, m_toBeConvertedFiles itself is returned, not a copy.
            error = SourceAddError.Succeed;

            if (null == fileList)
            {
                error = SourceAddError.UnKnown;

                return this.m_toBeConvertedFiles;
            }

            this.m_curPlaylist = playlist;
            MediaFileProperty prop;
            int theCurID;
            int handledFilesNum = fileList.Count;
            ArrayList toAddNewFiles = new ArrayList();
            ArrayList toAddFiles = new ArrayList();

            // IsNew flags are cleared before ResetAllData, so files from the last add stop showing
            // as new.
            this.ClearFileDisplayFlag(isFromImporter, fileList);

            // Reset the latest playlist data flag
            if (null != playlist)
            {
                foreach (MediaFileProperty file in playlist.ContentsData)
                {
                    file.IsNew = false;
                }
            }

            // Initialize the data for operate again.
            this.ResetAllData();

            // ResetAllData has just emptied m_toBeConvertedFiles, so the checks below only see
            // files from this call.
            if (handledFilesNum > 0)
            {
                // For imports, the first entry of the list is a header group, and the work goes on
                // in a worker thread, so null is returned.
                if (isFromImporter)
                {
                    // Flag to notice the adding action is for importing project
                    this.m_curIndex = 1;

                    // Is from Importer
                    this.m_isFromImporter = true;

                    // 传入的文件列表中的第一组文件的值分别为Groupid/Guid/PlaylistName和filesNum
                    // The incoming values of the first group of file list are Groupid/Guid/PlaylistName and filesNum respectively
                    // and put them into the list
                    // 然后将他们加入列表中
                    this.AddLegalMediaFiles(fileList);

                    return null;
                }
                else if (!isFromProject)
                {
                    int i;
                    string filePath;

                    // Get media files list
                    for (i = 0; i < handledFilesNum; i++)
                    {

                        MediaFileProperty tempProp;

                        // Items may be path strings or existing properties; properties are passed
                        // straight on to the playlist.
                        if(fileList[i].GetType().ToString().EndsWith("String"))
                        {
                            filePath = (string)fileList[i];

                            // Check if the item is legal file(not folder) or not
                            if (!m_manager.IsLeaglefile(filePath))
                            {
                                ErrorHandle(SourceAddError.IllegalFile, filePath);

                                // 机能要求不能删除掉非法文件，要保留，但是灰显
                                continue;
                            }

                            tempProp = IsExists(filePath);

                            // An existing picture is not added again.
                            bool isExisted = ((null != tempProp) && m_manager.IsPicture(filePath));
                            // A picture already in the tray is reused instead of being read again.
                            if (isExisted)
                            {
                                tempProp.PlayModel = m_model;
                                toAddFiles.Add(tempProp);
                                continue;
                            }

                            // isToBeConvertedFile records the path in m_toBeConvertedFiles as a
                            // side effect.
                            if (isToBeConvertedFile(filePath))
                            {
                                continue;
                            }

                            prop = new MediaFileProperty();

                            prop.FileFullPath = filePath;

                            prop.PlayModel = this.m_model;

                            prop.Type = m_manager.IsPicture(filePath) ? FileType.picture : FileType.movie;

                            toAddNewFiles.Add(prop);
                        }
                        else
                        {

                            toAddFiles.Add(fileList[i]);

                        }
                    }

                    // The flag is cleared before the worker starts, so a dispatcher call left over
                    // from another worker cannot pass the finished check.
                    if (toAddNewFiles.Count > 0)
                    {
                        // 保证传入线程的Arraylist不为空
                        this.m_isFinishedAddingFile = false;

                        // 添加收集的l非法文件
                        // Add all media files collections.
                        this.AddLegalMediaFiles(toAddNewFiles);
                    }

                }
                else
                {
                    // Clear all data stored in m_data(EditdPool or source tray data).
                    this.m_data.Clear();

                    // The project path runs synchronously after m_data is cleared, and it rebuilds
                    // the tray from the list.
                    for (int i = 0; i < handledFilesNum; i++)
                    {
                        prop = (MediaFileProperty)fileList[i];

                        SourceAddError tempError = this.m_manager.GetMediaFileProperty(prop.FileFullPath, prop, false);

                        // A failed file sets the returned error code, and processing goes on with
                        // the next file.
                        if (tempError != SourceAddError.Succeed)
                        {
                            error = tempError;

                            this.ErrorHandle(tempError, prop.FileFullPath);

                            // do not handle anything. Deletion action is expected to done before here.
                            continue;
                        }
                        else
                        {
                            //After Getproperty, check the curID value to guarantee the curID value would be updated when cancelling adding file operation at the first time of adding files.
                            theCurID = curID;

                            //インポートファイル中のIDより、現在のカレントIDを超えた場合は、そのIDを使用する 
                            //when load the imported files, the maximum IDs in the imported files is used.
                            curID = (prop.ID > theCurID) ? prop.ID : theCurID;

                            //デフォルトのフラグ設定
                            //Flag setting
                            if (FileType.movie == prop.Type)
                            {
                                prop.VideoIcon = this.m_videoIcon;
                                prop.VideoIconIsVisible = Visibility.Visible;

                                // Movies taller than 700 pixels count as HD, except for the vms
                                // type.
                                if (prop.Height > 700 && prop.FType != MediaFileType.vms)
                                {
                                    prop.IsHD = true;
                                }

                                // カレントIDを超えた場合は、その最新のIDをカレントIDに 
                                // when IDs in the chapters ID are larger than the current ID, use this maximum ID as current ID.
                                foreach (Chapter chapter in prop.ChapterList)
                                {
                                    theCurID = curID;

                                    curID = (chapter.ID > theCurID) ? chapter.ID : theCurID;
                                }

                                this.HandleMovieChapter(prop);
                            }
                            else
                            {
                                m_curPictureCount++;
                            }

                            m_data.Add(prop);
                        }
                    }

                    // Save the latest ID to keep the cxurent ID's nontrival.
                    theCurID = curID;

                    // After the loop, curID sits one past the highest file or chapter ID seen.
                    // Example: a file with ID 10003 and a chapter with ID 10010 leave curID at
                    // 10011.
                    if (theCurID > 0)
                    {
                        curID = theCurID + 1;
                    }
                }
            }


            // 形式Convert
            if (this.m_toBeConvertedFiles.Count > 0)
            {
                error = SourceAddError.FileToBeConverted;
                this.m_isFinishedAddingConvertedFile = false;
            }

            ArrayList returnList = new ArrayList();

            
            if (playlist != null && !playlist.Equals(""))
            {
                m_enum = m_dataManager.GetEnumerator();

                if (toAddFiles.Count > 0)
                {
                    while (m_enum.MoveNext())
                    {

                        if (m_bMutiThread)
                        {
                            // In multi-thread mode the managers are told the add comes from
                            // several threads before any file is passed to them.
                            m_enum.Current.SetFromPMB(true, true);
                        }

                        Collection<ErrorInfo> errorInfo = m_enum.Current.AddMediaFile(toAddFiles, playlist, false, false);

                        if (errorInfo.Count > 0)
                        {
                            // 添加这个文件失败  
                            // Add file failed 
                            foreach (ErrorInfo info in errorInfo)
                            {
                                ErrorHandle(info.Error, info.RelateFiles);
                            }

                            m_enum.Current.SetLatestPlaylistFlag();
                        }
                    }
                }

                foreach (string fileName in this.m_toBeConvertedFiles)
                {
                    returnList.Add(fileName);
                }

                if (toAddNewFiles.Count == 0 && this.m_toBeConvertedFiles.Count == 0)
                {
                    // There are only same files, it's not single case
                    Collection<ErrorInfo> errorList = new Collection<ErrorInfo>();

                    // This is for removing duplicated error info (cases like adding two same files).
                    foreach (ErrorInfo errorInfo in this.m_sourceError)
                    {
                        if (errorInfo.Error == SourceAddError.SourceTrayChapterLimitNumberExceeded)
                        {
                            errorInfo.RelateFiles.Insert(0, 1);
                        }

                        errorList.Add(errorInfo);
                    }

                    // When files are added by several threads at the same time, the error
                    // information is collected and reported only once, after the last thread.
                    if (m_bMutiThread)
                    {
                        // No worker was started for these files, so errors are reported here. They
                        // are only delivered to the UI by the call that completes m_iThreadNum
                        // calls.
                        m_finishedThreadCount++;
                        if (m_iThreadNum == m_finishedThreadCount)
                        {
                            if (0 == this.m_errorMutiAddSource.Count)
                            {
                                foreach (ErrorInfo errorInfo in errorList)
                                {
                                    this.m_errorMutiAddSource.Add(errorInfo);
                                }
                            }

                            m_dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new AsyncAddErrorInfoFromPMB(this.AddErrorInfoFromPMB), this.m_addInfo, this.m_errorMutiAddSource);
                            m_finishedThreadCount = 0;
                        }
                        else
                        {
                            if (0 == this.m_errorMutiAddSource.Count)
                            {
                                foreach (ErrorInfo errorInfo in errorList)
                                {
                                    this.m_errorMutiAddSource.Add(errorInfo);
                                }
                            }
                            else
                            {
                                foreach (ErrorInfo errorInfo in errorList)
                                {
                                    bool isPush = false;
                                    foreach (ErrorInfo tempError in this.m_errorMutiAddSource)
                                    {
                                        if (errorInfo.Error == tempError.Error)
                                        {
                                            isPush = true;
                                            break;
                                        }
                                    }

                                    if (!isPush)
                                    {
                                        this.m_errorMutiAddSource.Add(errorInfo);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (MediaFileAddInfo info in m_addInfo)
                        {
                            info.FinishedAddingFile();
                            info.SourceAddErrorInfo(errorList);
                        }
                    }

                    m_sourceError.Clear();
                }

                if (m_bMutiThread)
                {
                    // Wait until the added files have been handled
                    if (toAddNewFiles.Count > 0)
                    {
                        // Blocks until AddMediaFileToPlaylist sets m_PmbEvent. That method runs
                        // through the dispatcher, so this wait must not happen on the dispatcher
                        // thread.
                        this.m_PmbEvent.WaitOne();
                    }
                    else
                    {
                        // No worker was started, so the finished and multi-thread flags are set
                        // here.
                        m_bFinishAddFile = true;
                        m_bMutiThread = false;
                    }
                }

                return returnList;
            }
            else
            {
                foreach (string fileName in this.m_toBeConvertedFiles)
                {
                    returnList.Add(fileName);
                }

                return returnList;
            }
        }

        /// <summary>
        /// Add converted media files by full path list and playlist name
        /// </summary>
        /// <param name="playListName">Playlist name to be added new media files</param>
        /// <param name="fileList">File list</param>
        /// <returns>Object of ErrorInfo</returns>
        public virtual SourceAddError AddConvertedMediaSource(ArrayList fileList, PlaylistData playlist)
        {
            // Both the flag and the thread list are reset before the worker starts, so
            // AddMediaFileToPlaylist waits for this worker.
            this.m_isFinishedAddingConvertedFile = false;
            this.m_convertedFilesThreads.Clear();

            if (fileList == null || fileList.Count == 0)
            {
                return SourceAddError.UnKnown;
            }

            // Reset the latest playlist data flag
            foreach (MediaFileProperty file in this.m_data)
            {
                // IsNew is cleared on the whole tray so only the files added now show as new.
                file.IsNew = false;
            }

            // fileList must be index-aligned with m_toBeConvertedFiles, because
            // HandleConvertedFile pairs entries by position.
            // Create threads, the thread handles the converted files.
            this.m_convertedFilesThreads.Add(new Thread(new ParameterizedThreadStart(this.HandleConvertedFile)));

            // Will handle the converted files
            foreach (Thread thread in this.m_convertedFilesThreads)
            {
                thread.Start(fileList);
            }
             
            return SourceAddError.Succeed;
        }
         
        /// <summary>
        /// Drag and drop add
        /// </summary>
        /// <param name="fileList"></param>
        /// <param name="playlist"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public virtual ArrayList DragDropAdd(ArrayList fileList, object playlist, ref SourceAddError error)
        {
            error = SourceAddError.Succeed;

            // Initialize the data for operate again.
            ResetAllData();

            // fileList must not be null.
            int handledFilesNum = fileList.Count;
            ArrayList commonFiles = new ArrayList();
            ArrayList toAddNewFiles = new ArrayList();
            // playlist may be a name string; IsNew is only reset when it is a PlaylistData.
            if (null != playlist && !playlist.GetType().ToString().EndsWith("String"))
            {
                // Reset the latest playlist data flag
                foreach (MediaFileProperty file in (playlist as PlaylistData).ContentsData)
                {
                    file.IsNew = false;
                }
            }

            this.m_curPlaylist = playlist;

            ErrorInfo info = new ErrorInfo();
            info.Error = SourceAddError.IllegalFile;

            string fileName;

            int i = 0;

            if (i < handledFilesNum)
            {
                do
                {

                    MediaFileProperty tempProp;

                    if (fileList[i].GetType().ToString().EndsWith("String"))
                    {
                        // Here files to convert are taken before the legality check, the reverse
                        // of the order used in AddMediaSource.
                        fileName = (string)fileList[i];

                        // Convert file process
                        if (isToBeConvertedFile(fileName))
                        {
                            i++;
                            continue;
                        }

                        // Check if the item is legal file(not folder) or not
                        if (!m_manager.IsLeaglefile(fileName))
                        {
                            ErrorHandle(SourceAddError.IllegalFile, fileName);

                            i++;
                            continue;
                        }

                        if (m_manager.IsPicture(fileName))
                        {
                            tempProp = IsExists(fileName);


                            // A picture already in the tray is reused rather than added again.
                            if (null != tempProp)
                            {
                                tempProp.PlayModel = this.m_model;
                                commonFiles.Add(tempProp);
                                i++;
                                continue;
                            }

                            toAddNewFiles.Add(new MediaFileProperty() { FileFullPath = fileName, PlayModel = this.m_model, Type = FileType.picture });
                        }
                        else if (m_manager.IsVideo(fileName))
                        {
                            // A path that is neither a picture nor a video is dropped without an
                            // error.
                            toAddNewFiles.Add(new MediaFileProperty() { FileFullPath = fileName, PlayModel = this.m_model, Type = FileType.movie });
                        }
                    }
                    else
                    {
                        commonFiles.Add(fileList[i]);
                    }

                    ++i;
                }
                while (i < handledFilesNum);
            }

            m_enum = m_dataManager.GetEnumerator();

            bool convertFileExisted = (this.m_toBeConvertedFiles.Count > 0);

            if (commonFiles.Count > 0)
            {
                while (m_enum.MoveNext())
                {
                    Collection<ErrorInfo> errorInfo = m_enum.Current.AddMediaFile(commonFiles, playlist, convertFileExisted, false);

                    // Handle the errors of the added items
                    if (errorInfo.Count > 0)
                    {
                        foreach (ErrorInfo itemError in errorInfo)
                        {
                            ErrorHandle(itemError.Error, itemError.RelateFiles);
                        }

                        m_enum.Current.SetLatestPlaylistFlag();
                    }
                }
            }

            if (toAddNewFiles.Count > 0)
            {
                // 保证传入线程的Arraylist不为空
                this.m_isFinishedAddingFile = false;           

                // 添加收集的l非法文件
                // Add all media files collections.
                this.AddLegalMediaFiles(toAddNewFiles);
            }

            if (this.m_toBeConvertedFiles.Count == 0 && toAddNewFiles.Count == 0)
            {
                // There are only same files, it's not single case
                Collection<ErrorInfo> errorList = new Collection<ErrorInfo>();

                // This is for removing duplicated error info (cases like adding two same files).
                foreach (ErrorInfo errorInfo in this.m_sourceError)
                {
                    errorList.Add(errorInfo);
                }

                foreach (MediaFileAddInfo dataInfo in m_addInfo)
                {

                    dataInfo.FinishedAddingFile();
                    dataInfo.SourceAddErrorInfo(errorList);
                }

                m_sourceError.Clear();
            }
            else if (this.m_toBeConvertedFiles.Count > 0)
            {
                error = SourceAddError.FileToBeConverted;
                this.m_isFinishedAddingConvertedFile = false;
            }

            ArrayList returnList = new ArrayList();

            foreach (string tempFile in this.m_toBeConvertedFiles)
            {
                // Only files to convert that still exist on disk are returned.
                FileInfo tryLocateFile = new FileInfo(tempFile);

                if (!tryLocateFile.Exists)
                {
                    continue;
                }

                returnList.Add(tempFile);
            }
 
            return returnList;
        }

        /// <summary>
        /// Delete file from source tray
        /// </summary>
        /// <param name="fileList">Media file to be deleted</param>
        /// <returns>Object of ErrorInfo</returns>
        public virtual int DeleteMediaSource(ArrayList fileList)
        {
            int rtn = 0;

            this.m_manager.EmptyCache();

            m_enum = m_dataManager.GetEnumerator();
            if (m_enum.MoveNext())
            {
                do
                {
                    // The result is the number of managers that reported a deletion.
                    rtn += m_enum.Current.DeleteMediaFile(fileList, null) ? 1 : 0;
                }
                while (m_enum.MoveNext());
            }

            int fileNum = fileList.Count;
            MediaFileProperty prop;
            
            for (int i = 0; i < fileNum; i++)
            {
                prop = (MediaFileProperty)fileList[i];

                // After the managers delete, the counters drop for every file: one for a picture,
                // and CutCount or 1 for a movie in both chapter counters.
                if (prop.Type == FileType.picture)
                {
                    this.m_curPictureCount--;
                }
                else
                {
                    int chapterCount = prop.CutCount > 0 ? prop.CutCount : 1;

                    this.m_curChapterCount = this.m_curChapterCount - chapterCount;
                    this.m_curTotalChapterCount = this.m_curTotalChapterCount - chapterCount;
                }

                // The same property instance is removed from the tray.
                this.m_data.Remove(prop);
            }

            return rtn;
        }

        /// <summary>
        /// Get playlist data and return to player.
        /// </summary>
        /// <param name="playlistData">All of data which will be executed when DVD/BD disc was burned.</param>
        /// <returns>Object of ErrorInfo</returns>
        public virtual int GetPlaylistData(Collection<PlaylistData> playlistData)
        {
            Int32 fileNum = 0;

            m_enum = m_dataManager.GetEnumerator();
            if (m_enum.MoveNext())
            {
                do
                {
                    fileNum += m_enum.Current.GetPlaylistData(playlistData);    
                }
                while (m_enum.MoveNext());
            }

            return fileNum;
        }

        /// <summary>
        /// Clear all the data in model score
        /// </summary>
        /// <returns></returns>
        [return:MarshalAs(UnmanagedType.U1)]
        public virtual bool ClearData()
        {
            this.m_curChapterCount = 0;
            this.m_curPictureCount = 0;
            this.m_curTotalChapterCount = 0;
            
            this.m_manager.EmptyCache();

            foreach (MediaFileProperty file in this.m_data)
            {
                IDisposable disposable = file as IDisposable;

                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            m_data.Clear();
 
            bool result = true;

            m_enum = m_dataManager.GetEnumerator();
            if (m_enum.MoveNext())
            {
                do
                {
                    result = m_enum.Current.ClearData() & result;
                }
                while (m_enum.MoveNext());
            }

            return result;
        }

        /// <summary> 
        /// Check if source tray has data or not.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IfContainsData()
        {
            return m_data.Count > 0;
        }

        /// <summary>
        /// Add each tray's manager
        /// </summary>
        /// <param name="manager">manager</param>
        /// <returns>True if succeed</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AddIPlaylistDataManager(IPlaylistDataManager manager)
        {
            // Managers are asked in the order they were added, so methods that stop at the first
            // match depend on this order.
            this.m_dataManager.Add(manager);

            return true;
        }

        /// <summary>
        /// Get resource data from ResourceEditor
        /// </summary>
        /// <param name="mediaData">Object of ObservableCollection<MediaFileProperty></param>
        /// <param name="discType">Disc type</param>
        /// <returns>Number of files added to collection</returns>
        public virtual int GetResourceTrayData(Collection<MediaFileProperty> trayData)
        {
            // Get all data for the indicated tray 
            
            Int32 fileNum = m_data.Count;
            for (Int32 i = 0; i < fileNum; i++)
            {
                trayData.Add(m_data[i]);
            }

            return fileNum;
        }

        /// <summary>
        /// Get resource data
        /// </summary>
        /// <param name="mediaData">Object of something to display in UI</param>
        /// <param name="type">Disc type</param>
        /// <returns>True for success, false for fail</returns>
        public virtual int GetResourceData(Collection<MediaFileProperty> mediaData, DiscType discType)
        {
            int files = 0;
            int j;

            // BD_J takes only mixed playlists; DVDVideo and HDMV take movie playlists first, then
            // picture playlists. Any other disc type returns 0 and adds nothing.
            if (discType == DiscType.BD_J)
            {
                foreach(PlaylistData p in this.GetUIBindingData(FileType.mix))
                {
                    if(p.ContentsData.Count > 0)
                    {
                        for (j = 0; j < p.ContentsData.Count; j++)
                        {
                            mediaData.Add(p.ContentsData[j]);
                        }
                    }
                }

                // The result is the size of mediaData, which includes items it held before the
                // call.
                files = mediaData.Count;
            }
            else if (discType == DiscType.DVDVideo || discType == DiscType.HDMV)
            {
                foreach (PlaylistData p in this.GetUIBindingData(FileType.movie))
                {
                    if (p.ContentsData.Count > 0)
                    {
                        for (j = 0; j < p.ContentsData.Count; j++)
                        {
                            mediaData.Add(p.ContentsData[j]);
                        }
                    }
                }

                foreach (PlaylistData p in this.GetUIBindingData(FileType.picture))
                {
                    if (p.ContentsData.Count > 0)
                    {
                        for (j = 0; j < p.ContentsData.Count; j++)
                        {
                            mediaData.Add(p.ContentsData[j]);
                        }
                    }
                }

                files = mediaData.Count;
            }

            return files;
        }

        /// <summary>
        /// Set default playlist and picture playlist to playlist manager
        /// </summary>
        /// <param name="name">Playlist name</param>
        /// <param name="type">Playlist type</param>
        /// <returns>True if sucess, else return false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SetDefaultPlaylistName(string name, FileType type)
        {
            bool result = false;

            if (type == FileType.picture)
            {
                m_picturePlaylistName = name;
            }
            else
            {
                m_defaultPlaylistName = name;
            }

            m_enum = m_dataManager.GetEnumerator();
            if (m_enum.MoveNext())
            {
                do 
	            {
                    result = m_enum.Current.SetDefaultPlaylistName(name, type) | result;
                } while (m_enum.MoveNext());
            }

            return result;
        }

        /// <summary>
        /// Get resource data
        /// </summary>
        /// <param name="mediaData">Object of something to siplay in UI</param>
        /// <param name="type">Disc type</param>
        /// <returns>True for success, false for fail</returns>
        public virtual ObservableCollection<MediaFileProperty> GetTrayBindingData()
        {
            return this.m_data;
        }

        /// <summary>
        /// Cut & Paste contents from playlist to another one
        /// </summary>
        /// <param name="fileList">Files will be moved</param>
        /// <param name="from">Source playlist</param>
        /// <param name="to">Destination playlist</param>
        /// <returns>Moved contents number if succeed, else return zero</returns>
        public virtual Int32 CutPasteContents(Collection<MediaFileProperty> fileList, PlaylistData from, PlaylistData to)
        {
            int movedNum = 0;
            int cutCountSum = 0;

            if (null != fileList
                && null != from
                && null != to)
            {
                if (from.Type != to.Type)
                {
                    return 0;
                }

                // Playlist count before adding the contents
                int playlistCount = GetPlaylistCount(from.Type);

                PlaylistData toBeforeAdd  = new PlaylistData(to);

                ArrayList handledFileList = new ArrayList();

                foreach (MediaFileProperty file in fileList)
                {
                    handledFileList.Add(file);
                }

                // Clear the collection storing the error info
                m_sourceError.Clear();

                // Check adding contents to the "to" playlist
                m_enum = m_dataManager.GetEnumerator();

                while (m_enum.MoveNext())
                {
                    foreach (ErrorInfo info in m_enum.Current.AddMediaFile(handledFileList, to, false, false))
                    {
                        m_sourceError.Add(info);
                    }
                }

                Collection<ErrorInfo> error = new Collection<ErrorInfo>();

                foreach (ErrorInfo errorInfo in this.m_sourceError)
                {
                    error.Add(errorInfo);
                }

                foreach (MediaFileAddInfo dataInfo in m_addInfo)
                {

                    dataInfo.SourceAddErrorInfo(error);
                }

                m_sourceError.Clear();



                // Get the playlist information storing in model score
                Collection<PlaylistData> pCollection = new Collection<PlaylistData>();
                GetPlaylistData(pCollection);

                // The number which the playlist could still accecpt.
                int remainder = 0;

                // Get the value of how many chapters/images have been cut
                foreach (MediaFileProperty prop in fileList)
                {
                    // Add all cut count(not cut ,count will be "0").
                    // CutCount property will be set "0" when file is cut.
                    cutCountSum += prop.CutCount;
                }

                ObservableCollection<MediaFileProperty> filesToMove = new ObservableCollection<MediaFileProperty>();

                if (playlistCount < GetPlaylistCount(from.Type))
                {
                    if (from.Type == FileType.picture)
                    {
                        remainder = fileList.Count;
                    }
                    else if (from.Type == FileType.movie)
                    {
                        remainder = cutCountSum;
                    }
                    else
                    {
                        foreach (MediaFileProperty prop in fileList)
                        {
                            if (prop.CutCount == 0)
                            {
                                remainder++;
                            }
                        }

                        remainder = cutCountSum + remainder;
                    }
                }
                else
                {
                    if (from.Type == FileType.picture)
                    {
                        remainder = to.ContentsData.Count - toBeforeAdd.ContentsData.Count;
                    }
                    else if (from.Type == FileType.movie)
                    {
                        remainder = to.CurChapterCount - toBeforeAdd.CurChapterCount;
                    }
                    else
                    {
                        if (0 == to.CurChapterCount - toBeforeAdd.CurChapterCount)
                        {
                            remainder = to.ContentsData.Count - toBeforeAdd.ContentsData.Count;
                        }
                        else
                        {
                            remainder = to.CurChapterCount - toBeforeAdd.CurChapterCount + to.ContentsData.Count - toBeforeAdd.ContentsData.Count - 1;
                        }
                    }
                }

                // How many files could move
                if (to.Type == FileType.movie)
                {
                    // Only the movies whose chapters still fit are moved
                    for (int i = 0; i < fileList.Count; i++)
                    {
                        if (fileList[i].CutCount <= remainder)
                        {
                            filesToMove.Add(fileList[i]);

                            remainder -= fileList[i].CutCount;
                        }
                    }
                }
                else if (to.Type == FileType.picture)
                {
                    // If file number is over limit, a waring message will be indicated
                    for (int i = 0; i < remainder; i++)
                    {
                        filesToMove.Add(fileList[i]);
                    }
                }
                else
                {
                    // Use equal(=) instead of more than(≥) to avoid endless loop
                    for (int i = 0; fileList.Count > 0 && remainder != 0;)
                    {
                        if ((fileList[i].CutCount != 0) && (fileList[i].CutCount <= remainder))
                        {
                            filesToMove.Add(fileList[i]);

                            remainder -= fileList[i].CutCount;
                        }
                        else if (fileList[i].CutCount == 0)
                        {
                            filesToMove.Add(fileList[i]);

                            remainder--;
                        }

                        i++;

                        if (i >= fileList.Count)
                        {
                            break;
                        }
                    }
                }




                // To indicate the number of removed files 
                foreach (MediaFileProperty prop in filesToMove)
                {
                    movedNum++;

                    // Every fileList.GetEnumerator().Current will be moved
                    if (from.RemoveMediaFile(prop, false))
                    {
                        switch (prop.Type)
                        {
                            case FileType.movie:
                                {
                                    foreach (PlaylistData playlist in pCollection)
                                    {
                                        foreach (MediaFileProperty prop2 in playlist.ContentsData)
                                        {
                                            if (prop2.ID == prop.ID)
                                            {
                                                prop.DeletePlaylistIcon(from.Name);
                                            }
                                        }
                                    }
                                }
                                break;

                            case FileType.picture:
                                {
                                    foreach (PlaylistData playlist in pCollection)
                                    {
                                        foreach (MediaFileProperty prop2 in playlist.ContentsData)
                                        {
                                            if (prop2.FileFullPath.Equals(prop.FileFullPath))
                                            {
                                                prop.DeletePlaylistIcon(from.Name);
                                            }
                                        }
                                    }
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }
            }

            return movedNum;
        }

        /// <summary>
        /// Sort the file in tray by order 
        /// </summary>
        /// <param name="type">Sort type</param>
        /// <param name="dir">Sort direction</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool ResourceTraySort(TraySortType type, SortDirection dir)
        {
            // Sort data
            ArrayList dataList = new ArrayList();

            foreach (MediaFileProperty prop in m_data)
            {
                dataList.Add(prop);
            }

            // The sort runs on a copy, and the bound collection is then cleared and refilled in
            // the new order.
            new ContentsSort(type, dir).Sort(dataList);

            m_data.Clear();

            foreach (MediaFileProperty prop in dataList)
            {
                m_data.Add(prop);
            }

            return true;
        }


        /// <summary>
        /// Update the vedio's taken time by VedioInfo and return to player.
        /// </summary>
        /// <param name="videoList">Object of something to siplay in UI</param>
        /// <returns>True for success, false for fail</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UpdateVideoTakenTime(ArrayList videoList)
        {
            int vedioNum = videoList.Count;
            bool result = true;
            for (int i = 0; i < vedioNum; i++)
            {
                MediaFileProperty info = (MediaFileProperty)videoList[i];

                foreach (MediaFileProperty file in this.m_data)
                {
                    // TakenTime is copied to the other tray entries with the same path. The result
                    // is false when any entry was updated and true when none was.
                    if (file != info && file.FileFullPath.Equals(info.FileFullPath))
                    {
                        file.TakenTime = info.TakenTime;
                        result = false;
                    }
                }
            }

            m_enum = m_dataManager.GetEnumerator();

            if (m_enum.MoveNext())
            {
                do
                {
                    m_enum.Current.UpdateMediaFileTakenTime(videoList);
                }
                while (m_enum.MoveNext());
            }

            return result;
        }

        /// <summary>
        /// Set ICONS to playlist manager
        /// </summary>
        /// <param name="icons"></param>
        /// <returns>Data and picture icon amount</returns>
        public virtual int SetPlaylistIcons(ArrayList icons)
        {
            // A null argument reuses the icons stored by the last call.
            if (null != icons)
            {
                m_icons = icons;
            }
            else
            {
                icons = m_icons;
            }

            int result = 0;
            m_enum = m_dataManager.GetEnumerator();
            if (m_enum.MoveNext())
            {
                do
                {
                    result += m_enum.Current.SetPlaylistIcons(icons);
                }
                while (m_enum.MoveNext());
            }

            return result;
        }

        /// <summary>
        /// Set play icon for video files inherent
        /// </summary>
        /// <param name="icon">icon in xaml file</param>
        /// <returns></returns>
        public virtual int SetVideoIcon(BitmapSource icon)
        {
            m_videoIcon = icon;

            return 1;
        }

        /// <summary>
        /// Set display file type
        /// </summary>
        /// <param name="type">display file type</param>
        public virtual void SetFileType(FileType type)
        {
            this.m_displayFileType = type;
        }

        /// <summary>
        /// Set display model for thumbnails, thumbnail or detail model
        /// </summary>
        /// <param name="model">Thumbnail or detail model</param>
        /// <returns>True or false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SetDisplayModel(DisplayModel model)
        {
            m_model = model;

            m_manager.EmptyCache();

            return true;
        }

        /// <summary>
        /// Set disc type
        /// </summary>
        /// <param name="type">Dis type</param>
        /// <returns>True or False</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SetDiscType(DiscType type)
        {
            this.m_manager.EmptyCache();

            m_enum = m_dataManager.GetEnumerator();
            if (m_enum.MoveNext())
            {
                do
                {
                    m_enum.Current.SetDiscType(type);
                }
                while(m_enum.MoveNext());
            }

            return true;
        }

        /// <summary>
        /// Clear all Idataset storing in ResourceEditor
        /// </summary>
        /// <returns></returns>
        [return:MarshalAs(UnmanagedType.U1)]
        public bool ClearDataManager()
        {
            this.m_dataManager.Clear();
            return true;
        }

        /// <summary>
        /// Event clustering
        /// </summary>
        /// <param name="playlist">Need to do event clustering playlist</param>
        /// <param name="type">Event clustering file tray type</param>
        /// <returns>Native interface error or custom error code</returns>
        public virtual EvcOpeError EventClustering(PlaylistData playlist, FileType type)
        {
            // m_iMultiCount counts the calls of a multi run. The errors collected in
            // m_mutiErrorEventCluster are reported once it reaches m_iMutilEventClusterNum.
            if (m_bMutilEventCluster)
            {
                m_iMultiCount++;
            }

            this.nameIndex = 1;

            SourceAddError error;

            int capacity = 0;
            Collection<MediaFileProperty> mediaList = new Collection<MediaFileProperty>();

            m_enum = m_dataManager.GetEnumerator();

            if (null != playlist)
            {
                if (playlist.IsAddModel)
                {
                    // A playlist in add mode is refused, but the last call of a multi run still
                    // reports the collected errors.
                    if (m_iMultiCount >= m_iMutilEventClusterNum && m_mutiErrorEventCluster.Count > 0)
                    {
                        // Report the collected errors
                        foreach (MediaFileAddInfo dataInfo in m_addInfo)
                        {
                            dataInfo.SourceAddErrorInfo(m_mutiErrorEventCluster);
                        }
                    }

                    return EvcOpeError.PlaylistInAddModel;
                }

                m_evcPlaylist = playlist;

                foreach(MediaFileProperty file in playlist.ContentsData)
                {
                    mediaList.Add(file);
                }

                if (m_enum.MoveNext())
                {
                    do
                    {
                        // Capacity comes from the first manager that reports more than zero.
                        capacity += m_enum.Current.GetPlaylistsCapacity(type, true);
                        if (capacity > 0)
                        {
                            break;
                        }
                    }
                    while (m_enum.MoveNext());
                }
            }
            else
            {
                if (type == FileType.mix)
                {
                    GetAllPlaylistMediaData(mediaList, FileType.mix);
                }
                else
                {
                    // When it is movie or picture eventclustering, only the files of that type are used.
                    Collection<MediaFileProperty> tmpMediaFileList = new Collection<MediaFileProperty>();

                    GetAllPlaylistMediaData(tmpMediaFileList, type);
                    
                    foreach (MediaFileProperty tempMeidaFile in tmpMediaFileList)
                    {
                        if (tempMeidaFile.Type == type)
                        {
                            mediaList.Add(tempMeidaFile);
                        }
                    }
                    
                }

                m_enum = m_dataManager.GetEnumerator();

                if (m_enum.MoveNext())
                {
                    do
                    {
                        capacity += m_enum.Current.GetPlaylistsCapacity(type, false);
                        if (capacity > 0)
                        {
                            break;
                        }
                    }
                    while (m_enum.MoveNext());
                }
            }

            // Error handling
            if (mediaList.Count == 0)
            {
                if (m_iMultiCount >= m_iMutilEventClusterNum && m_mutiErrorEventCluster.Count > 0)
                {
                    // Report the collected errors
                    foreach (MediaFileAddInfo dataInfo in m_addInfo)
                    {
                        dataInfo.SourceAddErrorInfo(m_mutiErrorEventCluster);
                    }
                }

                // Clear the EVC playlist
                m_evcPlaylist = null;

                return EvcOpeError.Failed;
            }

            // The clustering flag is only set while doCluster runs; CreatePlaylist, RenamePlaylist
            // and SetPlaylistData behave differently while it is set.
            this.isEventClustering = true;
            error = doCluster(mediaList,type,capacity); 
            this.isEventClustering = false;

            // Clear the EVC playlist
            m_evcPlaylist = null;

            // Clear sourceerror for source tray error and playist error
            if (m_bMTrayEventCluster)
            {
                // Clear the collection storing the error info
                m_sourceError.Clear();
            }
                        
            // EVC OPError flow 
            if (SourceAddError.Succeed != error)
            {
                // CycleEvcFailed is returned only when the MTray clustering flag is set.
                if (m_bMTrayEventCluster && SourceAddError.EvcCycleEvcFailed == error)
                {
                    return EvcOpeError.CycleEvcFailed;
                }

                // A single run reports its error at once. A multi run keeps one entry per error
                // code and reports after its last call.
                if (!this.m_bMutilEventCluster)
                {
                    Collection<ErrorInfo> errorList = new Collection<ErrorInfo>();

                    ErrorInfo newError = new ErrorInfo();
                    newError.Error = error;

                    errorList.Add(newError);

                    foreach (MediaFileAddInfo dataInfo in m_addInfo)
                    {
                        dataInfo.SourceAddErrorInfo(errorList);
                    }

                    return (SourceAddError.EvcLimitEvcUsed != error) ? EvcOpeError.Failed : EvcOpeError.LimitEvcUsed;
                }
                else
                {
                    bool isIntemFind = false;

                    ErrorInfo newError = new ErrorInfo();
                    newError.Error = error;

                    // 如果这个故障不存在的话就增加
                    foreach (ErrorInfo errorInfo in this.m_mutiErrorEventCluster)
                    {
                        if (errorInfo.Error == error)
                        {
                            isIntemFind = true;

                            break;
                        }
                    }

                    if (!isIntemFind)
                    {
                        this.m_mutiErrorEventCluster.Add(newError);
                    }

                    // Report the collected errors after the last event clustering
                    if (m_iMultiCount >= m_iMutilEventClusterNum)
                    {
                        foreach (MediaFileAddInfo dataInfo in m_addInfo)
                        {
                            dataInfo.SourceAddErrorInfo(this.m_mutiErrorEventCluster);
                        }
                    }

                    return (SourceAddError.EvcLimitEvcUsed != error) ? EvcOpeError.Failed : EvcOpeError.LimitEvcUsed;
                }
            }

            if (this.m_bMutilEventCluster)
            {
                // A multi run that succeeds last still reports the errors collected by earlier
                // calls.
                if (m_iMultiCount >= m_iMutilEventClusterNum)
                {
                    // Report the collected errors after the last event clustering
                    if (this.m_mutiErrorEventCluster.Count > 0)
                    {
                        foreach (MediaFileAddInfo dataInfo in m_addInfo)
                        {
                            dataInfo.SourceAddErrorInfo(this.m_mutiErrorEventCluster);
                        }
                    }
                    
                    this.m_sourceError.Clear();

                }
            }

            return EvcOpeError.Succeed;
        }

        /// <summary>
        /// Auto event clustering split playlists with new created playlist name
        /// </summary>
        /// <param name="playlistData">Output playlist information after event clustering</param>
        /// <returns></returns>
        public virtual int SetPlaylistData(Collection<PlaylistData> playlistData)
        {
            Collection<ErrorInfo> errorInfo = null;

            m_sourceError.Clear();

            // Get the playlist and remove the information of the item
            if (isEventClustering)
            {
                // During clustering of one playlist, only that playlist's icon is removed from its
                // files. Clustering the whole tray clears every icon of the files in the new
                // playlists.
                PlaylistData playlist = m_evcPlaylist;

                if (playlist != null)
                {
                    foreach (MediaFileProperty file in playlist.ContentsData)
                    {
                        file.DeletePlaylistIcon(m_evcPlaylist.Name);
                    }
                }
                else
                {
                    foreach (PlaylistData data in playlistData)
                    {
                        foreach (MediaFileProperty file in data.ContentsData)
                        {
                            file.PlayListIcons.Clear();
                        }    
                    }
                }
            }
            else
            {
                // Outside clustering, icons are cleared on tray files of the first playlist's
                // type, or on all of them for mix; exceptions here are ignored.
                try
                {
                    if (playlistData.Count > 0)
                    {
                        FileType type = playlistData[0].Type;

                        Collection<MediaFileProperty> trayData = new Collection<MediaFileProperty>();

                        GetResourceTrayData(trayData);

                        foreach (MediaFileProperty file in trayData)
                        {
                            if (file.Type == type || type == FileType.mix)
                            {
                                file.PlayListIcons.Clear();
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }
              
            }

            m_enum = m_dataManager.GetEnumerator();

            bool hasPlaylistLimitError = false;

            while (m_enum.MoveNext())
            {
                if (!isEventClustering)
                {
                    // Default names are set on each manager before its playlists are replaced.
                    if (this.m_displayFileType == FileType.mix)
                    {
                        m_enum.Current.SetDefaultPlaylistName(this.m_defaultPlaylistName, FileType.mix);
                    }
                    else
                    {
                        m_enum.Current.SetDefaultPlaylistName(this.m_picturePlaylistName, FileType.picture);
                        m_enum.Current.SetDefaultPlaylistName(this.m_defaultPlaylistName, FileType.movie);
                    }
                }
            
                errorInfo = m_enum.Current.SetPlaylistData(playlistData, isEventClustering, m_evcPlaylist, this.m_discChangeOpeType);
                hasPlaylistLimitError = false;
                if (errorInfo.Count > 0)
                {
                    foreach (ErrorInfo error in errorInfo)
                    {
                        if (error.Error == SourceAddError.PlaylistLimitNumberReached)
                        {
                            // From the second PlaylistLimitNumberReached error of one manager on,
                            // only string entries of RelateFiles are kept.
                            if (hasPlaylistLimitError)
                            {
                                ArrayList relateFileNames = new ArrayList();

                                foreach (object obj in error.RelateFiles)
                                {
                                    if (obj.GetType().ToString().EndsWith("String"))
                                    {
                                        relateFileNames.Add(obj);
                                    }
                                }

                                error.RelateFiles = relateFileNames;

                                ErrorHandle(error.Error, error.RelateFiles);
                            }
                            else
                            {
                                ErrorHandle(error.Error, error.RelateFiles);
                                hasPlaylistLimitError = true;
                            }
                        }
                        else
                        {
                            ErrorHandle(error.Error, error.RelateFiles);
                        }
                    }

                    m_enum.Current.SetLatestPlaylistFlag();
                }
            }

            // Errors are reported here only outside clustering; during clustering EventClustering
            // reports them.
            if (m_sourceError.Count > 0 && !isEventClustering)
            {
                Collection<ErrorInfo> errorList = new Collection<ErrorInfo>();

                foreach (ErrorInfo error in this.m_sourceError)
                {
                    errorList.Add(error);
                }

                foreach (MediaFileAddInfo info in m_addInfo)
                {
                    info.SourceAddErrorInfo(errorList);
                }


                m_sourceError.Clear();
            }

            return errorInfo.Count;
        }

        /// <summary>
        /// Cancel the add model of playlists
        /// </summary>
        /// <returns></returns>
        public virtual int CancelAddModel()
        {
            int rtn = 0;

            m_enum = m_dataManager.GetEnumerator();

            if (m_enum.MoveNext())
            {
                do
                {
                    rtn += m_enum.Current.CancelAddModel();
                }
                while (m_enum.MoveNext());
            }

            // This undoes the amounts last accepted by SetChapterNumber and SetStillMovieCount.
            this.m_curChapterCount -= this.m_curPlaylistChapter;
            this.m_curTotalChapterCount -= this.m_curSourcetrayChapter;
            this.m_curPictureCount -= this.m_curStillContentsCount;

            return rtn;
        }

        /// <summary>
        /// Update videofile cut information.
        /// </summary>
        /// <param name="videoFileName">video name file to be updated.</param>
        /// <returns>Error code</returns>
        public virtual CutOpeError UpdateVideoCutInfo(MediaFileProperty prop)
        {
            // Get the length of the entire Chapter list
            int chapterCount = 0;

            // Get the FrameNum of the one chapter added
            long frameNum = 0;

            // When there is no chapter, set the file status back to original
            if (prop.ChapterList.Count == 0)
            {
                // With no chapters, the file goes back to original and the chapter counters are
                // left as they are.
                prop.State = FileState.original;
                return CutOpeError.Succeed;
            }

            if (prop.IsAddChapterFromCache)
            {
                foreach (Chapter chapter in prop.ChapterList)
                {
                    if (chapter.CutState)
                    {
                        // 如果这个Chapter没有ID的话,那么为它添加上自己的ID
                        // If this chapter does not have ID, then add ID for it
                        if (chapter.ID == 0)
                        {
                            // Chapter IDs come from the same curID counter as file IDs, so the two
                            // never share a value handed out by this class.
                            chapter.ID = curID;
                            curID = curID + 1;
                        }

                        // In the cache branch both chapter ends are inclusive. Example:
                        // StartPosition 100 and EndPosition 199 count as 100 frames.
                        frameNum += 1 - chapter.StartPosition + chapter.EndPosition;

                        chapterCount += 1;
                    }
                }
            }
            else
            {
                // For dvr-ms files, the start and end positions of chapters without end position
                // are recalculated from the start and end times.
                string preConvertedPath = prop.PreConvertedPath;

                if ((preConvertedPath != null)
                    && (preConvertedPath.ToLower().EndsWith(ResourceEditor.DVRMS))
                    && (prop.ChapterList.Count > 0))
                {
                    long lastEndSec = 0;

                    long outPointFrame = 0;

                    bool isRecalculated = false;

                    foreach (Chapter chapter in prop.ChapterList)
                    {
                        if (chapter.EndPosition == 0)
                        {
                            isRecalculated = true;
                            // Times are turned into frames at 29.97 frames per 1000 units,
                            // truncated toward zero. Example: EndSec 10000 gives frame 299.
                            // OriDuration and OutPointFrame then take the EndSec and end frame of
                            // the last recalculated chapter.
                            chapter.StartPosition = (long)((float)chapter.StartSec * (double)ResourceEditor.NFrameRate / 1000d);
                            chapter.EndPosition = (long)((float)chapter.EndSec * (double)ResourceEditor.NFrameRate / 1000d);
                            lastEndSec = chapter.EndSec;
                            outPointFrame = chapter.EndPosition;
                        }
                    }

                    if (isRecalculated)
                    {
                        prop.OriDuration = lastEndSec;
                        prop.OutPointFrame = outPointFrame;
                    }
                }

                // Chapters count inclusively (+1 each) unless the first chapter ends on the frame
                // where the second one starts. In that case only the difference of each chapter is
                // added. A single chapter always counts inclusively.
                bool isMultipleFrame = true;

                if (prop.ChapterList.Count > 1)
                {
                    if (prop.ChapterList[0].EndPosition == prop.ChapterList[1].StartPosition)
                    {
                        isMultipleFrame = false;
                    }
                    else
                    {
                        isMultipleFrame = true;
                    }
                }

                foreach (Chapter chapter in prop.ChapterList)
                {
                    if (chapter.CutState)
                    {
                        // 如果这个Chapter没有ID的话,那么为它添加上自己的ID
                        // If this chapter does not have ID, then add ID for it
                        if (chapter.ID == 0)
                        {
                            chapter.ID = curID;
                            curID = curID + 1;
                        }

                        frameNum += (chapter.EndPosition - chapter.StartPosition);

                        if (isMultipleFrame)
                        {
                            frameNum += 1;
                        }

                        chapterCount += 1;
                    }
                }
            }

            // With stop motion date the end position can be zero
            if (frameNum == 0)
            {
                return CutOpeError.Succeed;
            }

            // Check the chapter number of one film exceeds the limit or not.
            if (chapterCount > ResourceEditor.OneMovieChapterLimit)
            {
                return CutOpeError.SourceFileChapterNumberLimitExceeded;
            }

            // Check the chapter counter of ModelScore(after handle chapter process).
            int PreChapterCount = (prop.CutCount > 0) ? prop.PreCutCount : 1;

            // m_curChapterCount variable is the number of chapters about the movies.
            int totalChapterRoom;
            int chapterRoom;
            if (prop.PreCutCount != 0)
            {
                // When the movie was already cut (PreCutCount not zero), the headroom is
                // PreChapterCount minus the new chapter count minus m_curChapterCount, shifted
                // once by each limit. PreChapterCount is PreCutCount when CutCount is above zero,
                // else 1. Example: PreCutCount 5, CutCount above zero, 8 new chapters and
                // m_curChapterCount 1995 give 5 - 8 - 1995 = -1998. That is 2 against the 2000
                // limit and 1002 against the 3000 limit, so the cut passes; a negative value
                // rejects it.
                totalChapterRoom = PreChapterCount - chapterCount - this.m_curChapterCount;
                chapterRoom = totalChapterRoom + ChapterCountLimit;

                // (3000) Total capacity of chapter counters
                totalChapterRoom = totalChapterRoom + TotalChapterCountLimit;
            }
            else
            {
                int chapterCounterExisted = this.m_curChapterCount;
                // For a movie that was never cut, the +1 allows for the single chapter it is
                // already counted as. Example: m_curChapterCount 1999 and 2 new chapters give 2000
                // + 1 - 1999 - 2 = 0, which passes; 3 new chapters give -1, which is rejected.
                // Both values here are measured from m_curChapterCount, not from
                // m_curTotalChapterCount.
                chapterRoom = ResourceEditor.ChapterCountLimit + 1 - chapterCounterExisted - chapterCount;
                totalChapterRoom = ResourceEditor.TotalChapterCountLimit + 1 - chapterCounterExisted - chapterCount;
            }

            // The total-limit result is tested first, so when both values are negative the caller
            // gets the total-limit error.
            if (totalChapterRoom < 0)
            {
                // Source tray Chapter total number exceedes
                return CutOpeError.SourceTrayTotalChapterNumberLimitExceeded;
            }

            if (chapterRoom < 0)
            {
                // Source tray Chapter number exceedes
                return CutOpeError.SourceTrayChapterNumberLimitExceeded;
            }

            // Check the chapter number of playlist(the playlist capacity has been calculated when succeed added to playlist).

            Collection<PlaylistData> pCollection = new Collection<PlaylistData>();

            // Each manager's playlists are gathered into pCollection before that manager's chapter
            // check. A rejection returns before any counter, CutCount or state is changed.
            foreach (IPlaylistDataManager manager in this.m_dataManager)
            {
                manager.GetPlaylistData(pCollection);

                if (manager.updateVideoChapterInfo(prop.FileFullPath).Count > 0)
                {
                    return CutOpeError.PlaylistChapterNumberLimitExceeded;
                }
            }

            
            // Only a movie that sits in at least one playlist changes m_curChapterCount; a movie
            // that is only in the tray changes just the total count.
            if (prop.PlayListIcons.Count > 0)
            {
                // A movie with PreCutCount 0 was counted as one chapter, so the extra -1 takes
                // that chapter back out. Example: cutting it into 4 chapters adds 3.
                if (prop.PreCutCount == 0)
                {
                    this.m_curChapterCount += (chapterCount - prop.PreCutCount) - 1;
                    this.m_curTotalChapterCount += (chapterCount - prop.PreCutCount) - 1;
                }
                else
                {
                    // Here only the difference between the new chapter count and PreCutCount is
                    // added. Example: PreCutCount 5 and 8 new chapters add 3, while 3 new chapters
                    // take 2 away.
                    this.m_curChapterCount += chapterCount - prop.PreCutCount;
                    this.m_curTotalChapterCount += chapterCount - prop.PreCutCount;
                }


                // PreCutCount must take the old CutCount before CutCount is overwritten, so these
                // two assignments keep this order.
                prop.PreCutCount = prop.CutCount;
                prop.CutCount = chapterCount;


            }
            else
            {
                if (prop.PreCutCount == 0)
                {
                    this.m_curTotalChapterCount += (chapterCount - prop.PreCutCount) - 1;
                }
                else
                {
                    this.m_curTotalChapterCount += chapterCount - prop.PreCutCount;
                }


                prop.PreCutCount = prop.CutCount;
                prop.CutCount = chapterCount;
            }

            // Protect for zero devidor
            if (0 != prop.OutPointFrame)
            {
                // Duration scales with the share of frames that remain. Example: OriDuration
                // 60000, OutPointFrame 1800 and 900 remaining frames give a Duration of 30000.
                prop.Duration = prop.OriDuration * frameNum / prop.OutPointFrame;
            }

            else
            {
                prop.Duration = prop.OriDuration;
            }
            

            // Judge the file state
            if ((prop.OriDuration != prop.Duration) && ((prop.OutPointFrame - frameNum) > 1))
            {
                prop.State = FileState.changed;
            }
            else
            {
                prop.State = FileState.original;
            }

            // Tray and playlist copies are matched by both path and ID, so another entry of the
            // same file with a different ID keeps its own state and duration.
            foreach (MediaFileProperty file in this.m_data)
            {

                if (file.FileFullPath.Equals(prop.FileFullPath) && file.ID == prop.ID)
                {
                    file.State = prop.State;
                    file.Duration = prop.Duration;
                }
            }

            foreach (PlaylistData playlist in pCollection)
            {
                if (FileType.picture != playlist.Type)
                {
                    foreach (MediaFileProperty file in playlist.ContentsData)
                    {
                        if (file.FileFullPath.Equals(prop.FileFullPath) && file.ID == prop.ID)
                        {
                            file.State = prop.State;
                            file.Duration = prop.Duration;
                        }
                    }
                }
            }

            foreach (MediaFileAddInfo info in m_addInfo)
            {
                // Notice UI
                info.FinishedUpdateCutInfo();
            }

            return CutOpeError.Succeed;
        }

        /// <summary>
        /// Set file add info interface.
        /// </summary>
        /// <param name="info">Info object</param>
        /// <returns>Number of object which supports</returns>
        public virtual int SetFileAddInfoIf(MediaFileAddInfo info)
        {
            m_enum = m_dataManager.GetEnumerator();
            if (m_enum.MoveNext())
            {
                do
                {
                    m_enum.Current.SetFileAddInfoIf(info);
                }
                while(m_enum.MoveNext());
            }

            // Every manager gets the info object before it is stored here.
            m_addInfo.Add(info);

            return m_addInfo.Count;
        }

        /// <summary>
        /// Delete file add info interface
        /// </summary>
        /// <param name="info">Info object</param>
        /// <returns>Number of object which supports</returns>
        public virtual int DelFileAddInfoIf(MediaFileAddInfo info)
        {
            m_enum = m_dataManager.GetEnumerator();
            if (m_enum.MoveNext())
            {
                do
                {
                    m_enum.Current.DelFileAddInfoIf(info);
                }
                while (m_enum.MoveNext());
            }

            m_addInfo.Remove(info);

            return m_addInfo.Count;
        }

        /// <summary>
        /// Set disc change action type
        /// </summary>
        /// <param name="type">Disc Change Operator Type</param>
        /// <returns>True for success, false for fail</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SetDiscChangeOpeType(DiscChangeOpeType opeType)
        {
            m_discChangeOpeType = opeType;

            return true;
        }

        /// <summary>
        /// Set blank icon for dspr-ms videos bind
        /// </summary>
        /// <param name="icons"></param>
        /// <returns></returns>
        public virtual int SetSpecialIcons(ArrayList icons)
        {
            // Only the first icon is used.
            if (icons != null && icons.Count > 0)
            {
                m_blankIcon = (BitmapSource)icons[0];
                return 1;
            }

            return 0;
        }

        public virtual int DeleteSamepathFiles(ArrayList files)
        {
            int rtn = 0;

            m_enum = m_dataManager.GetEnumerator();

            if (m_enum.MoveNext())
            {
                do
                {
                    rtn += m_enum.Current.DeleteSamepathFiles(files);
                }
                while (m_enum.MoveNext());
            }

            return rtn;
        }

        public virtual int AddSamepathFiles(ArrayList files)
        {

            int total = files.Count;

            if (total < 1)
            {
                return 0;
            }

            MediaFileProperty file;
            int Index;

            // Existing pictures which are added to the playlist
            ArrayList toBeAdded = new ArrayList();

            Index = 0;

            if (Index < total)
            {
                do
                {
                    string filePathFullPath = ((MediaFileProperty)files[Index]).FileFullPath;

                    file = this.IsExists(filePathFullPath);

                    // An existing picture is not added again.
                    bool isExisted = ((null != file) && this.m_manager.IsPicture(filePathFullPath));
                    // A picture already in the tray is reused and only added to the playlist.
                    if (isExisted)
                    {
                        toBeAdded.Add(file);
                        ++Index;
                        continue;
                    }

                    file = (MediaFileProperty)files[Index];

                    // Files whose properties cannot be read are skipped without an error.
                    if (this.m_manager.GetMediaFileProperty(filePathFullPath, file, true) != SourceAddError.Succeed)
                    {

                        ++Index;
                        continue;
                    }

                    file.PlayModel = m_model;

                    // Each newly read file gets the next tray ID.
                    file.ID = this.curID++;

                    if (FileType.movie == file.Type)
                    {
                        file.VideoIcon = this.m_videoIcon;
                        file.VideoIconIsVisible = Visibility.Visible;
                    }

                    m_data.Add(file);

                    ++Index;
                }
                while (Index < total);
            }


            // Check adding contents to the "to" playlist
            m_enum = m_dataManager.GetEnumerator();

            while (m_enum.MoveNext())
            {
                // The reused pictures go to m_curPlaylist, the playlist of the last add.
                foreach (ErrorInfo info in m_enum.Current.AddMediaFile(toBeAdded, this.m_curPlaylist, false, false))
                {
                    m_sourceError.Add(info);
                }
            }

            if (m_sourceError.Count > 0)
            {
                Collection<ErrorInfo> error = new Collection<ErrorInfo>();

                foreach (ErrorInfo errorInfo in this.m_sourceError)
                {
                    error.Add(errorInfo);
                }

                foreach (MediaFileAddInfo dataInfo in m_addInfo)
                {

                    dataInfo.FinishedAddingFile();
                    dataInfo.SourceAddErrorInfo(error);
                }

                m_sourceError.Clear();
            }


            // Always returns 0.
            return 0;
        }

        /// <summary>
        /// Get thumbnail , if playlist is null, then get bitmap source from file type
        /// </summary>
        /// <param name="playlist">Playlist to find out the files need to get thumbnails</param>
        /// <param name="type">File type</param>
        /// <returns></returns>
        public virtual ArrayList GetImageThumbnail(PlaylistData playlist, int startIndex, int endIndex)
        {
            ArrayList arryListRtn = new ArrayList();

            // An empty range returns at once, and no thumbnail thread is started.
            if (startIndex > endIndex)
            {
                return arryListRtn;
            }

            // 防止出错，调整开始index到为默认
            // Prevent errors, specify the beginning index to default     
            if (startIndex < 0)
            {
                startIndex = 0;
            }

            // A previous thumbnail thread still running is aborted and waited for before m_thumbnail
            // is refilled.
            if (null != this.m_thumbnailThread && this.m_thumbnailThread.IsAlive)
            {
                // 终止前一个线程的运作
                // terminate the previous thread's action
                this.m_thumbnailThread.Abort();
                this.m_thumbnailThread.Join();
            }

            if (null == playlist)
            {
                // 如果请求的最后的index值大于显示的对象列表的时候
                // If the requested last value of the index is bigger than the list of the object to be displayed
                if (endIndex >= this.m_data.Count)
                {
                    endIndex = this.m_data.Count - 1;
                }

                this.m_thumbnail.Clear();

                // Filling from the end with Insert(0) keeps m_thumbnail in index order.
                for (int i = endIndex; i >= startIndex;--i)
                {
                    this.m_thumbnail.Insert(0, this.m_data[i]);
                }
            }
            else
            {
                int tempCount = playlist.ContentsData.Count;

                // 如果请求的最后的index值大于显示的对象列表的时候
                // If the requested last value of the index is bigger than the list of the object to be displayed
                if (endIndex >= tempCount)
                {
                    endIndex = tempCount - 1;
                }

                this.m_thumbnail.Clear();

                for (int i = endIndex; i >= startIndex; --i)
                {
                    this.m_thumbnail.Insert(0, playlist.ContentsData[i]);
                }
            }

            // Thumbnails are written onto the properties by the worker thread. The returned list
            // is always empty.
            this.m_thumbnailThread = new Thread(new ParameterizedThreadStart(this.GetThumbnail));
            this.m_thumbnailThread.Start(this.m_thumbnail);
 
           
            return arryListRtn;
        }

        /// <summary>
        /// Get current ID for PMB to use
        /// </summary>
        /// <returns></returns>
        public virtual int GetCurID()
        {
            // Each call uses up one ID.
            return curID++;
        }



        /// <summary>
        /// Set chapter number in playlist and sourcetray respecttively if playlist data exceed max value return error code
        /// after doing the eventclustering
        /// </summary>
        /// <param name="sourceTrayChapter">Source playlist tray chapter number</param>
        /// <param name="playlistChapter">Videolist to list chapter number</param>
        /// <returns>Error code, 200 means chaptermax reached</returns>
        public virtual ArrayList SetChapterNumber(int sourceTrayChapter, int playlistChapter)
        {
            ArrayList rtnError = new ArrayList();
            int tempCounter;

            // All Playlist plus sourcetray <= 3000
            tempCounter = this.m_curTotalChapterCount;
            // The new chapters are accepted only while strictly below the limit. Example: total
            // 2990 plus 10 gives 0 and is rejected with 10 as the remaining capacity; 9 would be
            // accepted.
            if (ResourceEditor.TotalChapterCountLimit - tempCounter - sourceTrayChapter > 0)
            {
                this.m_curTotalChapterCount = tempCounter + sourceTrayChapter;
                // The amount is kept so CancelAddModel can subtract it again.
                m_curSourcetrayChapter = sourceTrayChapter;
            }
            else
            {
                ErrorInfo error;

                tempCounter = ResourceEditor.TotalChapterCountLimit - tempCounter;

                error = new ErrorInfo();

                error.RelateFiles.Add(tempCounter);
                error.Error = SourceAddError.SourceTrayChapterLimitNumberExceeded;

                rtnError.Add(error);
            }

            // Playlist <= 2000
            tempCounter = this.m_curChapterCount;
            // Same strict rule against 2000: the capacity left is reported with
            // ChapterUpLimitReached.
            if (ResourceEditor.ChapterCountLimit - tempCounter - playlistChapter > 0)
            {
                this.m_curChapterCount = tempCounter + playlistChapter;
                m_curPlaylistChapter = playlistChapter;
            }
            else
            {
                ErrorInfo error;

                tempCounter = ResourceEditor.ChapterCountLimit - tempCounter;

                error = new ErrorInfo();

                error.RelateFiles.Add(tempCounter);
                error.Error = SourceAddError.ChapterUpLimitReached;

                rtnError.Add(error);
            }

            return rtnError;
        }

        /// <summary>
        /// Set image number after doing the eventclustering
        /// </summary>
        /// <param name="strllCount">Playlist picture number</param>
        /// <param name="movieCount">Playlist movie number</param>
        /// <returns>Error code, 122 means stillmax reached</returns>
        public virtual ArrayList SetStillMovieCount(int stillCount, int movieCount)
        {
            ArrayList rtnError = new ArrayList();
            int tempCounter;
            
            // Playlist + sourcetray + model score <= 10000
            tempCounter = this.m_curPictureCount;
            // Same strict rule against 10000 pictures; the amount is kept for CancelAddModel.
            if ((ResourceEditor.PictureCountLimit - tempCounter - stillCount) > 0)
            {
                
                this.m_curStillContentsCount = stillCount;
                this.m_curPictureCount = tempCounter + stillCount;
            }
            else
            {
                ErrorInfo error;

                tempCounter = ResourceEditor.PictureCountLimit - tempCounter;

                error = new ErrorInfo();

                error.RelateFiles.Add(tempCounter);
                error.Error = SourceAddError.ImageUpLimitReached;

                rtnError.Add(error);
            }

            return rtnError;
        }

        /// <summary>
        /// Attach object.
        /// </summary>
        /// <param name="obj">Progress info object.</param>
        public virtual void AttachProgressObj(ProgressInfo obj)
        {
            this.m_progressInfo.Add(obj);
        }

        /// <summary>
        /// Detach object
        /// </summary>
        /// <param name="obj">Progress info object.</param>
        public virtual void DetachProgressObj(ProgressInfo obj)
        {
            if (this.m_progressInfo.Contains(obj))
            {
                this.m_progressInfo.Remove(obj);
            }
        }

        /// <summary>
        /// Create a new playlist
        /// </summary>
        /// <param name="type">Indicates the PlaylistData stores picture or movie</param>
        /// <param name="playlistName">The playlist name</param>
        /// <param name="existsChapterNumber">Exists chapter number</param>
        /// <param name="existsContentsNumber">Exits contents number</param>
        /// <returns>The created playlist.</returns>
        public virtual PlaylistData CreateSpecPlaylist(FileType type, string playlistName, int existsChapterNumber, int existsContentsNumber)
        {
            PlaylistData playlist = null;

            m_enum = m_dataManager.GetEnumerator();

            if (m_enum.MoveNext())
            {
                do
                {
                    playlist = m_enum.Current.CreateSpecPlaylist(type, playlistName, existsChapterNumber, existsContentsNumber);

                    if (null != playlist)
                    {
                        break;
                    }
                }
                while (m_enum.MoveNext());
            }

            return playlist;
        }

        /// <summary>
        /// Cancel the adding action regardless process thread is still adding or already finished.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CancelAddingFileOperation(CancleOperation operation)
        {
            switch (operation)
            {
                case (CancleOperation.ClearAllAddedFiles):
                    {
                        // Aborting raises ThreadAbortException in each worker. Files already
                        // passed to m_curCommonFiles are then taken out of the tray again.
                        foreach (Thread th in m_curThreads)
                        {
                            // Stop the handling thread of current file series
                            th.Abort();
                        }

                        foreach (Thread th in m_convertedFilesThreads)
                        {
                            th.Abort();
                        }
                        
                        if (this.m_curCommonFiles.Count > 0)
                        {
                            this.DeleteMediaSource(this.m_curCommonFiles);        
                        }

                        // As with KeepAllAddedFiles, resuming keeps the next add from blocking at
                        // its first suspend check, and the cancelled add's errors are dropped.
                        this.m_isSuspend = false;

                        this.m_manualEvent.Set();

                        this.m_sourceError.Clear();
                        this.m_curThreads.Clear();
                        this.m_convertedFilesThreads.Clear();
                    } 
                    break;
                case (CancleOperation.KeepAllAddedFiles):
                    {
                        foreach (Thread th in m_curThreads)
                        {
                            // Stop the handling thread of current file series
                            th.Abort();
                        }

                        foreach (Thread th in m_convertedFilesThreads)
                        {
                            th.Abort();
                        }

                        // Each dataset list holds properties a worker had already accepted. For
                        // imports, it also holds playlist name strings.
                        foreach (object obj in this.m_curDataset)
                        {
                            ArrayList fileList = (ArrayList)obj;

                            if (fileList.Count > 0)
                            {
                                foreach (object item in fileList)
                                {
                                    if (item.GetType().ToString().EndsWith("MediaFileProperty"))
                                    {
                                        MediaFileProperty mediaFile = (MediaFileProperty)item;

                                        // HD API用の動画形式判定を行う
                                        if ((mediaFile.Height > 700) && (FileType.movie == mediaFile.Type))
                                        {
                                            // 判定が成功した場合は、フラグのON
                                            mediaFile.IsHD = true;
                                        }

                                        // Only properties with a nonzero ID are kept.
                                        if (mediaFile.ID != 0)
                                        {
                                            this.m_curCommonFiles.Add(mediaFile);                                        
                                        }
                                    }
                                    else if (this.m_isFromImporter)
                                    {
                                        // For imports, the last name string found becomes the
                                        // target playlist.
                                        this.m_curPlaylist = (string)item;
                                    }
                                }
                            }
                        }

                        m_enum = m_dataManager.GetEnumerator();

                        foreach (MediaFileProperty commonFile in this.m_curCommonFiles)
                        {
                            m_data.Add(commonFile);
                        }

                        bool convertFileExisted = (this.m_toBeConvertedFiles.Count > 0);

                        Collection<ErrorInfo> errorListDisplayError = new Collection<ErrorInfo>();

                        while (m_enum.MoveNext())
                        {
                            if (m_bMtrayModel)
                            {
                                errorListDisplayError = m_enum.Current.AddMTreeMediaFile(this.m_curCommonFiles, this.m_curPlaylist, false, false);
                            }
                            else
                            {
                                errorListDisplayError = m_enum.Current.AddMediaFile(this.m_curCommonFiles, this.m_curPlaylist, convertFileExisted, false);
                            }

                            if (errorListDisplayError.Count > 0)
                            {
                                foreach (ErrorInfo errorInfo in errorListDisplayError)
                                {
                                    ErrorHandle(errorInfo.Error, errorInfo.RelateFiles);
                                }
                            }

                            m_enum.Current.SetLatestPlaylistFlag();
                        }

                        errorListDisplayError.Clear();

                        foreach (ErrorInfo errorInfo in this.m_sourceError)
                        {
                            errorListDisplayError.Add(errorInfo);
                        }

                        foreach (MediaFileAddInfo dataInfo in m_addInfo)
                        {
                            dataInfo.FinishedAddingFile();
                            dataInfo.SourceAddErrorInfo(errorListDisplayError);
                        }

                        // Resuming the event keeps the next add from blocking at its first suspend
                        // check.
                        this.m_isSuspend = false;

                        this.m_manualEvent.Set();

                        this.m_sourceError.Clear();
                        this.m_curThreads.Clear();
                        this.m_convertedFilesThreads.Clear();
                        this.m_curDataset.Clear();

                        //Reset falg for remove the empty playlist.
                        this.m_isFromImporter = false;
                    }

                    break;

                case (CancleOperation.Suspend):
                    // Suspend only sets the flag; each worker resets the event at its next check.
                    this.m_isSuspend = true;
                    break;

                case (CancleOperation.Resume):
                    this.m_isSuspend = false;
                    this.m_manualEvent.Set();

                    break;
            }

            return true;
        }

        /// <summary>
        /// If the model is termiated, execute this operation. (sudden termination)
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SystemShutdown()
        {
            // The shared online service proxy is released before the manager is uninitialised.
            OnlineServiceProxy.GetInstance().Release();
            
            return m_manager.UnInit();
        }

        /// <summary>
        /// If the model is terminated, execute this operation to kill p2e process.
        /// </summary> 
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool KillTemStorage()
        {
            return m_manager.UnInit();
        }

        public virtual MediaFileProperty GetFileProp(string fileFullPath)
        {
            // Pictures return null but still count as one handled file.
            if (m_manager.IsPicture(fileFullPath))
            {
                foreach (ProgressInfo progressInfo in m_progressInfo)
                {
                    progressInfo.HandledFileNum(1);
                }

                return null;
            }

            MediaFileProperty Property;
            ArrayList inProperty;
            ArrayList outProp;

            Property = new MediaFileProperty();
            Property.FileFullPath = fileFullPath;

            inProperty = new ArrayList();
            inProperty.Add(Property);
            
            outProp = new ArrayList();

            SourceAddError error;
            MediaFileProperty ret;
            string extension;

            string lowerPath = fileFullPath.ToLower();
            bool isConvertedFile = false;

            // The batch read runs in converted mode for dvr-ms and gif paths.
            if (lowerPath.EndsWith(ResourceEditor.DVRMS) || lowerPath.EndsWith(ResourceEditor.GIF))
            {
                isConvertedFile = true;
            }

            ArrayList fileErrorList = this.GetMediaFilePropertyFast(inProperty, outProp, isConvertedFile, true);

            foreach (ProgressInfo progressInfo in m_progressInfo)
            {
                progressInfo.HandledFileNum(1);
            }

            // A movie shorter than one second lands in neither list, so null is returned.
            if (outProp.Count == 1)
            {
                return (MediaFileProperty)outProp[0];
            }
            else if (fileErrorList.Count == 1)
            {
                ret = new MediaFileProperty();

                // The fallback reads the file alone. A failed read of a path ending in .xml
                // returns null; other failures return the partly filled property.
                error = this.m_manager.GetMediaFileProperty(fileFullPath, ret, false);

                if (fileFullPath == null || fileFullPath == string.Empty)
                {
                    return ret;
                }

                // if error and file type is.xml
                extension = fileFullPath.Substring(fileFullPath.Length - 4);

                if (error != SourceAddError.Succeed && string.Compare(extension, ".xml", true) == 0)
                {
                    return null;
                }
                else
                {
                    return ret;
                }
            }

            return null;
        }

        /// <summary>
        /// Get chapter by specified ID
        /// </summary>
        /// <param name="playlistId">Playlist ID,if playlist ID is less than 0, the chapterID is source tray file ID</param>
        /// <param name="chapterId">Chapter2ID</param>
        /// <param name="chapter">Chapter object goto be retrived</param>
        /// <returns>MediaFileProperty object which contain chapter object</returns>
        public virtual MediaFileProperty GetChapterByID(int playlistId, int chapterId, ref Chapter chapter)
        {
            if (chapterId < 0)
            {
                chapter = null;

                return null;
            }

            // A non-negative playlistId searches that playlist, and otherwise the source tray is
            // searched.
            if (playlistId >= 0)
            {
                PlaylistData playlist = null;

                m_enum = m_dataManager.GetEnumerator();

                while (m_enum.MoveNext())
                {
                    playlist = m_enum.Current.GetPlaylistById(playlistId);

                    if (null != playlist)
                    {
                        break;
                    }
                }

                if (null == playlist)
                {
                    return null;
                }

                foreach (MediaFileProperty file in playlist.ContentsData)
                {
                    // A match on the file ID returns the file with chapter set to null.
                    if (file.ID == chapterId)
                    {
                        chapter = null;
                        return file;
                    }

                    foreach (Chapter tempChapter in file.ChapterList)
                    {
                        if (tempChapter.ID == chapterId)
                        {
                            chapter = tempChapter;
                            return file;
                        }
                    }
                }

                return null;
            }

            MediaFileProperty prop = null;

            foreach (MediaFileProperty file in m_data)  
            {
                if (file.ID == chapterId)
                {
                    chapter = null;
                    prop = file;
                    return prop;
                }

                foreach (Chapter tempChapter in file.ChapterList)
                {
                    if (tempChapter.ID == chapterId)
                    {
                        chapter = tempChapter;
                        prop = file;
                        return prop;
                    }
                }
            }

            return prop;
        }

        // 获取显示图片的缩略图
        public virtual ArrayList GetChapterThumbnail(MediaFileProperty prop, Chapter chapter)
        {
            ArrayList thumbnails = new ArrayList();

            BitmapSource thumbnail = m_manager.GetChapterThumbnail(prop, chapter);

            if (null != thumbnail)
            {
                thumbnails.Add(thumbnail);
            }

            return thumbnails;
        }

        /// <summary>
        /// Counts the playlists of the current clustering run whose names start with prefix.
        /// </summary>
        private int GetPlaylistCount(string prefix)
        {
            int count = 0;

            int playlistCount = m_clusterPlaylists.Count;


            for(int i = 0; i < playlistCount; i++)
            {
                if(m_clusterPlaylists[i].Name.StartsWith(prefix))
                {
                    count++;
                }

            }

            return count;

        }

        /// <summary>
        /// Get the count of playlist
        /// </summary>
        /// <returns></returns>
        public virtual int GetPlaylistCount(FileType type)
        {
            int returnValue;

            m_enum = m_dataManager.GetEnumerator();

            returnValue = 0;
            if (m_enum.MoveNext())
            {
                do
                {
                    returnValue = m_enum.Current.GetPlaylistCount(type);

                    if (returnValue >= 0)
                    {
                        break;
                    }
                }
                while (m_enum.MoveNext());
            } 

            return returnValue;
        }

        /// <summary>
        /// Add Online contents
        /// </summary>
        /// <param name="prop"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AddOnlineContents(ArrayList contents, ref SourceAddError error, FileType  type)
        {

            if (contents == null)
            {
                return false;
            }

            // Create a new playlist for online data to insert
            foreach (OnlinePlaylistInfo info in contents)
            {
                PlaylistData playlist;

                m_enum = m_dataManager.GetEnumerator();

                while(m_enum.MoveNext()) 
                {
                    // Each album gets a playlist from the first manager that creates one.
                    playlist = m_enum.Current.CreatePlaylist(type, info.AlbumName, false, false);
                
                    if(null != playlist)
                    {
                        info.PlaylistDataInstance = playlist;
                    
                        break;
                    }

                }
            }

            // Start handle threads
            this.m_curThreads.Add(new Thread(new ParameterizedThreadStart(this.HandleOnlinePlaylist)));

            foreach (Thread th in m_curThreads)
            {
                th.Start(contents);
            }

            return true;
        }

        #region Online Multi Rename IF
        /// <summary>
        /// Rename the playlist by playlist ID integer
        /// </summary>
        /// <param name="playlistId">The playlist ID</param>
        /// <param name="newPlaylistName">The new playlist name</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool RenamePlaylistByID(int playlistId, string newPlaylistName, ref FileType type)
        {
            bool rtn = false;

            m_enum = m_dataManager.GetEnumerator();
            if (m_enum.MoveNext())
            {
                do
                {
                    rtn = m_enum.Current.RenamePlaylistByID(playlistId, newPlaylistName, ref type);
                }
                while (!rtn && m_enum.MoveNext());
            }

            return rtn;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetItemTypeById(int machingId, ref FileType type)
        {
            // When maching ID is smaller than 100, it will be regarded as project importer has not apply times to the item.
            if (machingId < ContentIDBase)
            {
                return false;
            }

            // Get the item ID is from source tray or project.
            if (machingId >= IDBase)
            {
                // From source tray
                foreach (MediaFileProperty mediaFile in this.m_data)
                {
                    if (mediaFile.ID == machingId)
                    {
                        type = mediaFile.Type;

                        break;
                    }

                    foreach (Chapter chapter in mediaFile.ChapterList)
                    {
                        if (chapter.ID == machingId)
                        {
                            type = mediaFile.Type;
                            break;
                        }
                    }
                }
            }
            else
            {
                m_enum = m_dataManager.GetEnumerator();

                if (m_enum.MoveNext())
                {
                    do
                    {
                        PlaylistData playlist = m_enum.Current.GetPlaylistById(machingId);

                        if (null != playlist)
                        {
                            type = playlist.Type;
                            break;
                        }
                    }
                    while (m_enum.MoveNext());
                }
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Handle project properties flag change.
        /// </summary>
        /// <param name="flag">Filag for project wether set start position in seconds or frames</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool ProjectFlagSettingChanged(object flag)
        {
            // Project flag setting
            bool isUsePointFrame = this.m_manager.GetStartFrameSettingFlag();

            // Thumbnail frames are recalculated and the cache emptied only when the flag actually
            // changes.
            if (this.m_isUsePointFrame != isUsePointFrame)
            {
                this.m_isUsePointFrame = isUsePointFrame;

                this.RefreshContentsInfo();

                this.m_manager.EmptyCache();
            }
            
            return true;
        }

        #region BDMV5

        /// <summary>
        /// Create a new playlist
        /// </summary>
        /// <param name="isAddModel">Is add model or not.</param>
        /// <returns>The created playlist.</returns>
        public virtual PlaylistData CreateMTreePlaylist([MarshalAs(UnmanagedType.U1)] bool isAddModel)
        {
            PlaylistData playlist = null;

            m_enum = m_dataManager.GetEnumerator();

            if (m_enum.MoveNext())
            {
                do
                {
                    playlist = m_enum.Current.CreateMTreePlaylist(isAddModel, this.isEventClustering);

                    if (null != playlist)
                    {
                        break;
                    }
                }
                while (m_enum.MoveNext());
            }

            return playlist;
        }

        /// <summary>
        /// Add the handled MTree media files to the source tray and the playlist
        /// </summary>
        /// <param name="data">Handled media files</param>
        /// <param name="list">Playlist</param>
        /// <returns></returns>
        public virtual SourceAddError AddMTreeMediaFileToPlaylist(ArrayList data, PlaylistData list)
        {
            if (null == data)
            {
                return SourceAddError.Succeed;
            }

            Collection<ErrorInfo> errorList;

            // Same gathering as AddMediaFileToPlaylist, but playlists are filled through
            // AddMTreeMediaFile, and there is no import or multi-thread reporting.
            if (!this.m_isFromImporter)
            {
                foreach (MediaFileProperty prop in data)
                {
                    if (null != prop)
                    {
                        if ((prop.Height > 700) && (FileType.movie == prop.Type))
                        {
                            prop.IsHD = true;
                        }

                        this.m_curCommonFiles.Add(prop);
                    }
                }
            }

            bool convertFileExisted = (this.m_toBeConvertedFiles.Count > 0);

            // Wait until both the files and the converted files have been handled
            if (convertFileExisted)
            {
                // With files to convert, the files are only added once both workers have finished.
                if (!this.m_isFinishedAddingConvertedFile || !this.m_isFinishedAddingFile)
                {
                    return SourceAddError.Succeed;
                }
            }

            m_enum = m_dataManager.GetEnumerator();

            // Add one time
            foreach (MediaFileProperty info in this.m_curCommonFiles)
            {
                m_data.Add(info);
            }

            if (this.m_overflowData.Count > 0)
            {
                foreach (MediaFileProperty info in this.m_overflowData)
                {
                    m_data.Add(info);
                }
            }

            m_overflowData.Clear();

            errorList = new Collection<ErrorInfo>();

            if (!this.m_isFromImporter)
            {
                while (m_enum.MoveNext())
                {
                    errorList = m_enum.Current.AddMTreeMediaFile(this.m_curCommonFiles, this.m_curPlaylist, convertFileExisted, false);

                    if (errorList.Count > 0)
                    {
                        foreach (ErrorInfo error in errorList)
                        {
                            ErrorHandle(error.Error, error.RelateFiles);
                        }
                    }

                    m_enum.Current.SetLatestPlaylistFlag();
                }
            }

            m_isFromImporter = false;

            errorList.Clear();

            foreach (ErrorInfo error in m_sourceError)
            {
                if (error.Error == SourceAddError.SourceTrayChapterLimitNumberExceeded)
                {
                    error.RelateFiles.Insert(0, 1);
                }

                errorList.Add(error);
            }

            foreach (MediaFileAddInfo info in m_addInfo)
            {
                info.FinishedAddingFile();
                info.SourceAddErrorInfo(errorList);
            }

            m_curThreads.Clear();
            m_convertedFilesThreads.Clear();

            this.m_curCommonFiles.Clear();
            m_curFilesCount = 0;
            m_handledFilesCount = 0;
            m_sourceError.Clear();
            m_curDataset.Clear();
            m_midFileNum.Clear();

            return SourceAddError.Succeed;
        }

        /// <summary>
        /// MTree添加媒体源到收藏夹或者摄像夹的方法
        /// </summary>
        /// <param name="fileList">
        /// 添加文件到收藏夹时表示播放列表名、媒体源和媒体源注释、媒体源说明文档等
        /// </param>
        /// <param name="playlist">
        /// 添加文件到摄像夹时表示要添加到摄像夹的媒体源（图像、视频）
        /// </param>
        /// <param name="isFromProject">true:添加到摄像夹、false:添加到收藏夹</param>
        /// <param name="error">返回要添加到下一级的文件</param>
        /// <returns></returns>
        public virtual ArrayList AddMTreeMediaSource(ArrayList fileList, PlaylistData playlist, [MarshalAs(UnmanagedType.U1)] bool isFromProject, ref SourceAddError error)
        {
            error = SourceAddError.Succeed;

            if (null != fileList && fileList.Count != 0)
            {
                this.m_curPlaylist = playlist;
                string file;
                int handledFilesNum = fileList.Count;
                ArrayList toAddFile = new ArrayList();

                if (null != playlist)
                {
                    // 收藏夹 
                    // Reset the latest playlist data flag
                    foreach (MediaFileProperty content in playlist.ContentsData)
                    {
                        content.IsNew = false;
                    }
                }

                // Initialize the data for operate again.
                this.ResetAllData();

                // Get 载入模块打开文件到收藏夹 
                // Get download once opening files into the playlist
                if (handledFilesNum > 0 && !isFromProject)
                {
                    // MTree（The logic of loading download once opening files into the playlist)
                    // Get media files list
                    for (int i = 0; i < handledFilesNum; i++)
                    {
                        if (fileList[i].GetType().ToString().EndsWith("String"))
                        {
                            file = (string)fileList[i];

                            // Check if the item is legal file(not folder) or not
                            if (!m_manager.IsLeaglefile(file))
                            {
                                this.ErrorHandle(SourceAddError.IllegalFile, file);

                                // 保留，防止文件被删除
                                // Keep it, prevent the file from deletion
                                continue;
                            }

                            if (this.isToBeConvertedFile(file))
                            {
                                continue;
                            }

                            MediaFileProperty prop = new MediaFileProperty();

                            prop.FileFullPath = file;
                            prop.PlayModel = this.m_model;

                            prop.Type = (this.m_manager.IsPicture(file)) ? FileType.picture : FileType.movie;

                            toAddFile.Add(prop);
                        }
                    }

                    // Add file to file list
                    if (toAddFile.Count > 0)
                    {
                        this.m_isFinishedAddingFile = false;

                        // Add all media files collections.
                        this.AddMTreeLegalMediaFiles(toAddFile);
                    }
                }


                // Convert process
                if (m_toBeConvertedFiles.Count > 0)
                {

                    error = SourceAddError.FileToBeConverted;

                    this.m_isFinishedAddingConvertedFile = false;
                }

                // Return tobeconverted list
                ArrayList list = new ArrayList();


                if (playlist != null && !playlist.Equals(""))
                {
                    foreach (string fileString in m_toBeConvertedFiles)
                    {
                        list.Add(fileString);
                    }

                    return list;
                }
                else
                {

                    foreach (string fileString in m_toBeConvertedFiles)
                    {
                        list.Add(fileString);
                    }

                    return list;
                }
            }

            error = SourceAddError.UnKnown;

            return this.m_toBeConvertedFiles;
        }

        /// <summary>  
        /// 将文件加入文件列表 
        /// Add the file to file list
        /// </summary>  
        /// <param name="param">Files to be added</param>
        public virtual void AddMTreeLegalMediaFiles(ArrayList param)
        {

            m_enum = m_dataManager.GetEnumerator();

            this.m_curThreads.Add(new Thread(new ParameterizedThreadStart(this.HandleMTreeMediaFile)));

            foreach (Thread th in m_curThreads)
            {
                th.Start(param);
            }
        }

        /// <summary>
        /// 载入模块打开文件到收藏夹的实现 
        /// Load and open files of module achievement
        /// </summary>
        /// <param name="sourceList"></param>
        public virtual void HandleMTreeMediaFile(object sourceList)
        {
            // Set the max chapter number to the total chapter limit
            this.m_manager.SetMaxChapterNumber(ResourceEditor.TotalChapterCountLimit);
            // 处理页面传递过来的文件列表
            // The file lists transfered via handling page.
            this.m_bMtrayModel = true;

            // MTree mode is switched on before the batch read, so HandleMovieChapter counts no
            // chapters for these files; it is switched off after the loop.
            MediaFileProperty prop;
            int pictureCount;
            SourceAddError error;
            IEnumerator<ProgressInfo> progressValue;

            // 收集传递过来的所有文件
            // Collect all the files transferred
            ArrayList tmpDataList = new ArrayList();

            // 给传递过来的文件数组一个名字 
            // set up the name for the transferred arrays.
            this.m_curDataset.Add(tmpDataList);

            
            this.m_batchEvent.WaitOne();
            this.m_batchEvent.Reset();
            
            string path;

            ArrayList list = this.GetMediaFilePropertyFast((ArrayList)sourceList, tmpDataList,false,false);
            
            this.m_batchEvent.Set();

            // Create properties for adding
            for (int i = 0; i < list.Count; i++)
            {
                this.m_manualEvent.WaitOne();

                if (this.m_isSuspend)
                {
                    this.m_manualEvent.Reset();
                }


                path = (string)list[i];

                prop = new MediaFileProperty();

                prop.FileFullPath = path;

                // get mediafile properties
                error = this.m_manager.GetMediaFileProperty(path, prop, true);

                // Progress for adding
                progressValue = m_progressInfo.GetEnumerator();

                while (progressValue.MoveNext())
                {
                    progressValue.Current.HandledFileNum(1);
                }

                switch (error)
                {
                    case (SourceAddError.Succeed):
                        break;

                    case (SourceAddError.MovieChapterUpLimitReached):
                        ErrorHandle(SourceAddError.MovieChapterUpLimitReached, prop.FileFullPath);
                        break;

                    default:
                        m_isError = true;
                        
                        if (error == SourceAddError.FileLost)
                        {
                            ErrorHandle(SourceAddError.FileLost, this.m_curFilesCount);
                        }
                        else
                        {
                            this.ErrorHandle(error, prop.FileFullPath);
                        }

                        foreach (ProgressInfo progress in m_progressInfo)
                        {
                            progress.HandledFileNum(1);
                        }
                        continue;
                }

                prop.PlayModel = this.m_model;

                // Add :1 for next add
                prop.ID = this.curID++;

                if (FileType.movie == prop.Type)
                {
                    prop.VideoIcon = this.m_videoIcon;
                    prop.VideoIconIsVisible = Visibility.Visible;

                    if (null != prop.ChapterList)
                    {
                        SetChapterID(prop.ChapterList);
                    }

                    if (!this.HandleMovieChapter(prop))
                    {
                        continue;
                    }
                }
                else
                {
                    pictureCount = this.m_curPictureCount;

                    this.m_curPictureCount = ++pictureCount;

                    // Same picture rule as the non-MTree path: the count may reach 10000 but not
                    // go past it.
                    if (pictureCount >= PictureCountLimit && pictureCount != PictureCountLimit)
                    {
                        this.m_curPictureCount = --pictureCount;

                        prop.ID = 0;

                        ErrorHandle(SourceAddError.ImageUpLimitReached, prop.FileFullPath);
                        continue;
                    }
                }

 
                tmpDataList.Add(prop);
            }
       
            // The flag is set before dispatching, so AddMTreeMediaFileToPlaylist sees this worker
            // as done.
            this.m_isFinishedAddingFile = true;
            this.m_bMtrayModel = false;

            this.m_dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new AsyncAddConvertedFiles(this.AddMTreeMediaFileToPlaylist), tmpDataList, null);
            
        }

        /// <summary>
        /// 事件集群设定 
        /// Event Clustering settings
        /// </summary>
        /// <param name="bFlag"></param>
        public virtual void SetMTrayEventClusteringFlag([MarshalAs(UnmanagedType.U1)] bool bFlag)
        {
            m_bMTrayEventCluster = bFlag;
        }

        /// <summary>
        /// 多进度事件集群
        /// Multi-Progress Event Clustering
        /// </summary>
        /// <param name="bFlag"></param>
        public virtual void SetMultiEventClusteringFlag([MarshalAs(UnmanagedType.U1)] bool bFlag, int iMultiNum)
        {
            m_bMutilEventCluster = bFlag;
            m_iMultiCount = 0;
            m_iMutilEventClusterNum = iMultiNum;
            // The collected errors are cleared only for runs of more than one call.
            if(iMultiNum > 1)
                m_mutiErrorEventCluster.Clear();
        }

        /// <summary>
        /// 清空调色板的个数
        /// Clear the number by the process board
        /// </summary>
        public virtual void ClearChapterNum()
        {
            this.m_curChapterCount = 0;
            this.m_curTotalChapterCount = 0;

            // The next AddMediaFile rebuilds the chapter count from its list.
            this.m_bMTray2LogicModel = true;
        }

        #endregion
          #region 通用接口
        /// <summary>
        /// Set whether files are added by multiple threads
        /// </summary>
        /// <param name="b"></param>
        public virtual void SetFromPMBLabel([MarshalAs(UnmanagedType.U1)] bool b)
        {
            m_bMutiThread = b;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetStatusFinshedAddFile()
        {
            // Whether adding files has finished.
            return ResourceEditor.m_bFinishAddFile;
        }

        public virtual void SetStatusThreadStart(int iThreadNum, [MarshalAs(UnmanagedType.U1)] bool bFinishAddFile, [MarshalAs(UnmanagedType.U1)] bool bMutiThread)
        {
            this.m_iThreadNum = iThreadNum;

            // Set whether adding files has finished.
            ResourceEditor.m_bFinishAddFile = bFinishAddFile;

            // Set whether files are added by multiple threads.
            ResourceEditor.m_bMutiThread = bMutiThread;
        }


        /// <summary>
        /// Get image thumbnail.
        /// </summary>
        /// <param name="fileName">Thumbnail of image file.</param>
        /// <param name="degree">Roate degree, specified by the model.</param>
        /// <param name="width">Tartget width.</param>
        /// <param name="height">Target height.</param>
        /// <returns>Thumbnail of the image</returns>
        public virtual BitmapSource GetImageThumbnailNoThread(string fileName, int degree, int width, int height, int orientation, [MarshalAs(UnmanagedType.U1)] bool isDetailModel)
        {
            return this.m_manager.GetImageThumbnail(fileName, degree, width, height, orientation, isDetailModel);
        }
         #endregion

        #region 视频编辑#

        /// <summary>
        /// 视频编辑载入 
        /// video edition loading
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="playlist"></param>
        public virtual void AddVMSMediaSoure(string strPath, PlaylistData playlist, ref SourceAddError error)
        {
            error = SourceAddError.Succeed;

            if (strPath != null && playlist != null)
            {
                MediaFileProperty prop = new MediaFileProperty();

                // Error Handle.
                if (this.m_manager.GetVmpFileProperty(strPath, prop) != SourceAddError.Succeed)
                {
                    error = SourceAddError.VmpFileAdd;

                    Collection<ErrorInfo> errorList = new Collection<ErrorInfo>();

                    ErrorInfo info = new ErrorInfo();
                    info.Error = error;
                    info.RelateFiles.Add(prop.FileName);

                    errorList.Add(info);

                    foreach (MediaFileAddInfo dataInfo in m_addInfo)
                    {
                        dataInfo.FinishedAddingFile();
                        dataInfo.SourceAddErrorInfo(errorList);
                    }

                    return;
                }

                Collection<Chapter> chapterCollection = new Collection<Chapter>();

                // Create Chapter information.
                Chapter chapter = new Chapter();

                chapter.CutState = true;
                chapter.StartPosition = 0;
                // The single chapter spans the whole file, from frame 0 to OutPointFrame.
                chapter.EndPosition = prop.OutPointFrame;

                chapter.Name = prop.FileName;

                prop.CutCount = chapterCollection.Count;

                prop.PlayModel = this.m_model;

                prop.ID = this.curID++;

                chapter.ThumbnailFrameNum = prop.ThumbnailFrameNum;

                chapterCollection.Add(chapter);
                
                SetChapterID(chapterCollection);
                

                // Add chapter information.
                prop.AddChapter(chapterCollection);                

                this.m_data.Add(prop);


                // 添加到相应的收藏夹中 
                // Add to the corresponding playlist
                playlist.ContentsData.Add(prop);


                // Notify Info.
                Collection<ErrorInfo> notifyList = new Collection<ErrorInfo>();

                ErrorInfo notifyInfo = new ErrorInfo();
                notifyInfo.Error = error;
                notifyInfo.RelateFiles.Add(prop.FileName);

                notifyList.Add(notifyInfo);

                foreach (MediaFileAddInfo dataInfo in m_addInfo)
                {
                    dataInfo.FinishedAddingFile();
                    dataInfo.SourceAddErrorInfo(notifyList);
                }

                return;
            }

            error = SourceAddError.UnKnown;
        }
        #endregion

        #region private members

        /// <summary>
        /// These fields are static, so their state is shared by every instance.
        /// </summary>
        private static int m_finishedThreadCount = 0;
        private static bool m_bFinishAddFile = false;
        private static bool m_bMutiThread = false;
        #endregion

        #region Private Members

        #region Search by ID from source tray or playlist
        /// <summary>
        /// Get media file instance from source tray by ID, if not found, return null.
        /// </summary>
        /// <param name="id">ID of the media file which wanted to be find</param>
        /// <returns></returns>
        private MediaFileProperty GetMediaFilePropertyInstance(int id)
        {

            int count = m_data.Count;

            MediaFileProperty ret = null;

            for (int i = 0; i < count; i++)
            {
                if (m_data[i].ID == id)
                { 

                    ret = m_data[i];
                    return ret;
                }
            }

            return ret;

        }
        #endregion
        #region Common private methods
        /// <summary>
        /// Find the media file property in the buffer file list and the  m_data collection
        /// then find the target file by the full path
        /// </summary>
        /// <param name="fileName">File name wanted to be found.</param>
        private MediaFileProperty IsExists(string fileName)
        {
            // While files are added by several threads, no existing file is found, so duplicates
            // are not merged.
            if (m_bMutiThread) // mutilThread : when add file and pmb at the same time
            {
                return null;
            }

            MediaFileProperty info = null;

            foreach (MediaFileProperty file in m_data)
            {
                // A match on the pre-converted path returns at once; otherwise the first path
                // match is returned.
                if (!string.IsNullOrEmpty(file.PreConvertedPath) && file.PreConvertedPath.Equals(fileName))
                {
                    return file;
                }

                if (file.FileFullPath.Equals(fileName))
                {
                    info = file;
                    break;
                }
            }

            return info;
        }

        /// <summary>
        /// Add legal media files to file list.
        /// </summary>
        /// <param name="fileCollection">the File list which is going to be analysed</param>
        private void AddLegalMediaFiles(ArrayList fileCollection)
        {
            m_enum = m_dataManager.GetEnumerator();

            ArrayList headerGroup;
           

            // For imports, fileCollection[0] is a header group whose first item carries the
            // GroupGuid. An empty header group starts nothing.
            if (m_isFromImporter)
            {
                headerGroup = (ArrayList)fileCollection[0];

                // Nothing is handled when there is no any item.
                if (headerGroup.Count != 0)
                {
                    string guid = ((ImportedFileInfo)headerGroup[0]).GroupGuid;
                    this.m_guid = guid;

                    if (!string.IsNullOrEmpty(guid))
                    {
                        // The first and last characters of the guid are removed.
                        this.m_guid = this.m_guid.Substring(1, this.m_guid.Length - 2);
                    }

                    // Delete the first item in the dataset
                    // The format of the first group of file list value passed in:
                    // Drop GroupID, GroupGuid, PlaylistName, FilesNum. 
                    fileCollection.RemoveAt(0);

                    // Precondition: m_curThreads must hold no thread that was already started,
                    // since Thread.Start throws ThreadStateException on a started thread.
                    this.m_curThreads.Add(new Thread(new ParameterizedThreadStart(this.HandleDataFromOnimusha)));

                    foreach (Thread th in m_curThreads)
                    {
                        th.Start(fileCollection);
                    }
                }
            }
            else
            {
                this.m_curThreads.Add(new Thread(new ParameterizedThreadStart(this.HandleMediaFile)));

                foreach (Thread th in m_curThreads)
                {
                    th.Start(fileCollection);
                }
            }
        }

        #region RECURSIVE DATA UPDATE FUNCTIONS
        /// <summary>
        /// Get the cluster data from cluster node.
        /// </summary>
        /// <param name="cluster">The node(_ClemaCluster) which will be added playlist data in the recursive function.</param>
        /// <param name="type">Playlist type</param>
        /// <param name="eventIndex">Event clustering index. Used to increase event clustering playlist naming index</param>
        /// <param name="curPlaylist">The playlist which will accept the media</param>
        /// <param name="subEventIndex">Sub event clustering index, used by Leap year.</param>
        /// <param name="level">Indicated the current Eventclustering's level</param>
        /// <param name="isLimitModel">Check if the eventclustering is limited by max chapter number</param>
        private unsafe void getClusterData(_ClemaCluster* cluster, FileType type, ref int eventIndex, PlaylistData curPlaylist, ref int subEventIndex, int level, [MarshalAs(UnmanagedType.U1)] bool isLimitModel)
        {
            // Walks the cluster tree depth-first. A node with nonzero dataNum becomes a new
            // playlist, and a leaf adds its tray file to the playlist of its parent.
            if (cluster != null)
            {
                // When the node was clustering node which has child nodes
                if (cluster->dataNum != 0)
                {
                    // Increase clustering number
                    eventIndex++;

                    PlaylistData playlist;

                    // Create play list name
                    string playlistName = eventIndex.ToString() + " ";

                    // The name is the shared eventIndex followed by a space. Example: a root group
                    // gets "1 " and its first child group "2 ".
                    playlist = CreatePlaylist(type, playlistName, false);
                    this.m_clusterPlaylists.Add(playlist);

                    int preClusterIndex = 0;

                    _ClemaCluster* child;

                    child = (_ClemaCluster*)cluster->children;

                    if (child != null)
                    {
                        int layer = level + 1;

                        // The children are reached through children and the rest of a chain
                        // through next, until null.
                        do
                        {
                            // Recursive handle data until get the single pointer list.
                            getClusterData(child, type, ref eventIndex, playlist, ref preClusterIndex, layer, isLimitModel);

                            // go to the "next pointer chain"
                            child = (_ClemaCluster*)child->next;
                        } while (child != null);
                    }

                }
                else
                {
                    try
                    {
                        // A leaf's id is used as a tray ID. An unknown ID or any exception
                        // skips that leaf.
                        MediaFileProperty mediaFileProperty = GetMediaFilePropertyInstance((int)(cluster->id));

                        bool checkType = true;

                        if (curPlaylist != null && mediaFileProperty != null)
                        {
                            curPlaylist.AddMediaFile(mediaFileProperty, checkType, false);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }

            }
        }
        #endregion
        /// <summary>
        /// Get playlist instance from playlist manager if not found, return null.
        /// </summary>
        /// <param name="playlistName">Playlist name which wanted to be find</param>
        /// <returns></returns>
        private PlaylistData GetPlaylistDataInstance(string playlistName)
        {
            // Only the playlists made by the current clustering run are searched.
            int count = m_clusterPlaylists.Count;

            PlaylistData instance = null;

            for (int i = 0; i < count; i++)
            {
                if (m_clusterPlaylists[i].Name.Equals(playlistName))
                {
                    instance = m_clusterPlaylists[i];
                    return instance;
                }
            }
            
            return instance;
        }

        /// <summary>
        /// Get playlist name for event clustering.
        /// </summary>
        /// <param name="playlistName">Prefix of playlist name</param>
        /// <returns>Playlist name</returns>
        private string GetPlaylistName(string playlistName)
        {
            // nameIndex carries over between calls until it is reset. Example: with "Trip" and
            // "Trip-1" taken, "Trip-2" is returned and nameIndex is left at 3.
            string newPlaylistName = "";

            // The playlist has existed
            if (GetPlaylistDataInstance(playlistName) != null)
            {
                do
                {
                    newPlaylistName = playlistName + "-" + this.nameIndex.ToString();

                    this.nameIndex++;
                }
                while (GetPlaylistDataInstance(newPlaylistName) != null);
            }

            return (newPlaylistName.Equals("")) ? playlistName : newPlaylistName;
        }

        /// <summary>
        /// For check dvr-ms convert.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <returns>If is convert file, return true; else return false.</returns>
        [return:MarshalAs(UnmanagedType.U1)]
        private bool isToBeConvertedFile(string fileName)
        {
            bool rtn = false;

            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            // The match is on the end of the lowercased name, without the dot, and only files that
            // exist are recorded.
            if (fileName.ToLower().EndsWith(ResourceEditor.DVRMS)||fileName.ToLower().EndsWith(ResourceEditor.GIF))
            {
                FileInfo fileInfo = new FileInfo(fileName);

                if (fileInfo.Exists)
                {
                    // Process dvr ms first.
                    if (fileName.ToLower().EndsWith(ResourceEditor.DVRMS))
                    {
                        // Record DVR-MS file path in the temporary storage files
                        m_toBeConvertedFiles.Insert(0, fileName);
                    }
                    else
                    {
                        // Record GIF file path in the temporary storage files
                        m_toBeConvertedFiles.Add(fileName);
                    }
                    rtn = true;
                }
            }

            return rtn;
        }

        /// <summary>
        /// Get the number of the media files of the converted file group
        /// </summary>
        /// <param name="curIndex">Current Index</param>
        /// <param name="curCount">Count of converted files in current group</param>
        /// <returns></returns>
        [return:MarshalAs(UnmanagedType.U1)]
        private bool GetCurGroupConvertedFilesNumber(ref int curIndex, ref int curCount)
        {
            int j;
            int startIndex = curIndex;

            // Finds the first group at or after curIndex with a positive count. When none has one,
            // curIndex stays as it was and curCount keeps the last value read. Always returns
            // true.
            if (startIndex < this.m_curFoldersConvertedFilesNum.Count)
            {
                j = startIndex;

                if (j < m_curFoldersConvertedFilesNum.Count)
                {
                    do
                    {
                        int validNumber = m_curFoldersConvertedFilesNum[j];
                        curCount = validNumber;

                        if (validNumber > 0)
                        {
                            curIndex = j;
                            break;
                        }

                        j++;
                    }
                    while (j < m_curFoldersConvertedFilesNum.Count);
                }
            }

            return true;
        }

        /// <summary>
        /// Error handle metjod, store received messages
        /// </summary>
        /// <param name="nErrorCode">Error message type.</param>
        /// <param name="relatedFile">Files in dataset.</param>
        [return:MarshalAs(UnmanagedType.U1)]
        private bool ErrorHandle(SourceAddError error, object relateFile)
        {
            // The add workers report errors at the same time.
            lock (m_sourceError)
            {
                // Errors are merged by code: a second report of the same code adds its files to the
                // first entry.
                foreach (ErrorInfo existing in m_sourceError)
                {
                    if (existing.Error == error)
                    {
                        if (relateFile.GetType().ToString().EndsWith("ArrayList"))
                        {
                            foreach (object file in (ArrayList)relateFile)
                            {
                                existing.RelateFiles.Add(file);
                            }

                            return true;

                        }
                        else
                        {
                            existing.RelateFiles.Add(relateFile);

                            return true;
                        }
                    }
                }

                ErrorInfo info = new ErrorInfo();
                info.Error = error;

                // A new entry keeps the passed ArrayList itself as RelateFiles, so later merges of
                // that code add to the caller's list. relateFile must not be null.
                if (relateFile.GetType().ToString().EndsWith("ArrayList"))
                {
                    info.RelateFiles = (ArrayList)relateFile;
                }
                else
                {
                    info.RelateFiles.Add(relateFile);
                }

                m_sourceError.Add(info);

                return true;
            }
        }

        /// <summary>
        /// Get same file numbers in the playlist or source tray
        /// </summary>
        /// <param name="playlist"></param>
        /// <param name="fileName"></param>
        private int GetSameFileNumber(PlaylistData playlist, string fileName)
        {
            int i = 0;

            if (null != playlist && !string.IsNullOrEmpty(fileName))
            {
                // Pictures are counted in the given playlist, and movies are counted in the source
                // tray.
                if (m_manager.IsPicture(fileName))
                {
                    // Using sub file name for chnceking same file or not.
                    foreach (MediaFileProperty info in playlist.ContentsData)
                    {
                        if (info.FileFullPath.Equals(fileName))
                        {
                            ++i;
                        }
                    }
                }
                else
                {
                    // Using sub file name for chnceking same file or not.
                    foreach (MediaFileProperty info in m_data)
                    {
                        if (info.FileFullPath.Equals(fileName))
                        {
                            ++i;
                        }
                    }
                }
            }

            return i;
        }

        /// <summary>
        /// Get the thumbnail for ResourceEditor class
        /// </summary>
        /// <param name="image">collection storing image thumnail</param>
        private void GetThumbnail(object image)
        {
            Collection<MediaFileProperty> images = (Collection<MediaFileProperty>)image;

            foreach (MediaFileProperty prop in images)
            {
                if (string.IsNullOrEmpty(prop.FileFullPath))
                {
                    continue;
                }

                // Runs on the thumbnail thread and writes each thumbnail onto its property as it
                // arrives.
                prop.ThumbNail = m_manager.GetImageThumbnail(prop.FileFullPath, prop.Direction, 0, 0, 1, false);

            }
        }

        /// <summary>
        /// Judge chapter overflows or not.
        /// </summary>
        /// <param name="prop"></param>
        /// <returns>true or false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool HandleMovieChapter(MediaFileProperty prop)
        {
            // In MTree mode no chapters are counted and every movie is accepted.
            if (m_bMtrayModel)
            {
                return true;
            }

            int chapterCounter;

            // A movie without cuts counts as one chapter.
            if (prop.CutCount > 0)
            {
                chapterCounter = prop.CutCount;
            }
            else
            {
                chapterCounter = 1;
            }

            // 如果\添加的Chapter数量超过了
            // If \Chapter number has exceeded the quantities added
            int tempChapterCounter = chapterCounter + this.m_curChapterCount;

            // THREAD TOTAL CHAPTER
            int tempTotalChapterCounter = chapterCounter + this.m_curTotalChapterCount;

            // temporary overflow error
            if (tempTotalChapterCounter > ResourceEditor.TotalChapterCountLimit)
            {
                ErrorHandle(SourceAddError.SourceTrayContentsLimitNumberExceeded, prop.FileFullPath);

                // Used for progress information.
                foreach (ProgressInfo info in m_progressInfo)
                {
                    // A rejected movie reports its own progress here, so callers that count
                    // progress in bulk must take it back out.
                    info.HandledFileNum(1);
                }
                return false;
            }
            else if (tempChapterCounter > ResourceEditor.ChapterCountLimit)
            {
                // Over the 2000 limit but within the total, the movie is still added to
                // m_curTotalChapterCount and parked in m_overflowData. The add step later puts it
                // into the source tray without sending it to a playlist. Example:
                // m_curChapterCount 1998, total 2500 and a movie with CutCount 3 give 2001 > 2000,
                // so the total becomes 2503 and m_curChapterCount stays at 1998.
                ErrorHandle(SourceAddError.SourceTrayChapterLimitNumberExceeded, prop.FileFullPath);

                // Used for progress information.
                foreach (ProgressInfo info in m_progressInfo)
                {
                    info.HandledFileNum(1);
                }

                // 显示总数
                // Display the total count number
                this.m_curTotalChapterCount = this.m_curTotalChapterCount + chapterCounter;

                m_overflowData.Add(prop);

                return false;
            }
            else
            {
                // A true result means both counters now include this movie and the caller may keep
                // it.
                this.m_curChapterCount = tempChapterCounter;
                this.m_curTotalChapterCount = tempTotalChapterCounter;
                return true;
            }
        }

        /// <summary>
        /// 媒体文件处理，包括图片和视频 
        /// Add the movie file
        /// </summary>
        /// <param name="fileCollection">媒体文件列表,图片和视频 
        /// Media File Lists, Image and Video
        /// </param>
        private void HandleMediaFile(object sourceList)
        {
            // Movies read on this path are limited to 98 chapters each; the MTree path raises this
            // to 3000.
            this.m_manager.SetMaxChapterNumber(ResourceEditor.OneMovieChapterLimit);

            // Leaving MTree mode makes HandleMovieChapter count chapters again for these files.
            this.m_bMtrayModel = false;

            MediaFileProperty prop;

            int pictureCount;

            SourceAddError error;
            IEnumerator<ProgressInfo> progressValue;

            string path;

            // Collect all the files transferred
            ArrayList tmpDataList = new ArrayList();

            // Name the transfered array
            this.m_curDataset.Add(tmpDataList);

            // Registering tmpDataList in m_curDataset before the batch read lets a
            // KeepAllAddedFiles cancel keep what this worker has already accepted. m_batchEvent
            // lets one worker at a time run the batch read; ResetAllData sets it so the first
            // worker passes, and it is set again after the read.
            this.m_batchEvent.WaitOne();
            this.m_batchEvent.Reset();

            // Add properties for adding
            ArrayList list = this.GetMediaFilePropertyFast((ArrayList)sourceList, tmpDataList, false,false);

            this.m_batchEvent.Set();

            for (int i = 0; i < list.Count; ++i)
            {
                // Per-file suspend point. After Suspend, the current file is still handled, and
                // the worker blocks at the next wait until Resume sets the event.
                this.m_manualEvent.WaitOne();

                if (this.m_isSuspend)
                {
                    this.m_manualEvent.Reset();
                }

                 path = (string)list[i];

                // 如果当前载入的文件已经在调色板里，并且它是图片文件的话，就不载入了
                // If the current load file has been on the process board, and it is image file
                // then do not load it.
                if ((null != this.IsExists(path)) && (this.m_manager.IsPicture(path)))
                {
                    // A picture already in the tray is skipped without an error and without a
                    // progress step.
                    continue;
                }


                prop = new MediaFileProperty();

                prop.FileFullPath = path;
                
                // get mediafile properties
                error = this.m_manager.GetMediaFileProperty(path, prop, true);

                progressValue = m_progressInfo.GetEnumerator();

                // Progress for adding
                while (progressValue.MoveNext())
                {
                    progressValue.Current.HandledFileNum(1);
                }
               
                switch (error)
                {
                    case (SourceAddError.Succeed):
                        break;

                    // A chapter-limit result from the read is recorded as an error, but the file
                    // is still added.
                    case (SourceAddError.MovieChapterUpLimitReached):
                        ErrorHandle(SourceAddError.MovieChapterUpLimitReached, prop.FileFullPath);
                        break;

                    default:
                        m_isError = true;

                        if (error == SourceAddError.FileLost)
                        {
                            
                            // For FileLost the related item is m_curFilesCount, a number rather
                            // than a path.
                            ErrorHandle(SourceAddError.FileLost, this.m_curFilesCount);
                        }
                        else
                        {
                            this.ErrorHandle(error, prop.FileFullPath);
                        }

                        // Progress for adding
                        progressValue = m_progressInfo.GetEnumerator();

                        while (progressValue.MoveNext())
                        {
                            progressValue.Current.HandledFileNum(1);
                        }

                        continue;
                }

                prop.PlayModel = this.m_model;

                // The add workers can run at once, so IDs and counters are changed by one
                // at a time.
                lock (m_addLock)
                {
                    // Add :1 for next add
                    prop.ID = this.curID++;

                    if (FileType.movie == prop.Type)
                    {

                        // Insert addModel icon
                        prop.VideoIcon = this.m_videoIcon;
                        prop.VideoIconIsVisible = Visibility.Visible;

                        if (prop.ChapterList != null)
                        {
                            SetChapterID(prop.ChapterList);
                        }

                        if (!this.HandleMovieChapter(prop))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        pictureCount = this.m_curPictureCount;

                        this.m_curPictureCount = ++pictureCount;

                        // This equals a count above PictureCountLimit: the 10000th picture is
                        // accepted, while the 10001st is rolled back to 10000, reported and skipped.
                        if (pictureCount >= PictureCountLimit && pictureCount != PictureCountLimit)
                        {
                            this.m_curPictureCount = --pictureCount;

                            prop.ID = 0;

                            ErrorHandle(SourceAddError.ImageUpLimitReached, prop.FileFullPath);
                            continue;
                        }
                    }
                }

                tmpDataList.Add(prop);
            }
       
            // The flag is set before dispatching, so the AddMediaFileToPlaylist call can see that
            // this worker is done.
            this.m_isFinishedAddingFile = true;

            // The accepted files go to the dispatcher thread at SystemIdle priority, so m_data and
            // the playlists are only changed there.
            this.m_dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new AsyncAddConvertedFiles(this.AddMediaFileToPlaylist), tmpDataList, null);
        }

        /// <summary>
        /// 处理转换的文件,主要是DVR-MS文件 
        /// Dealing with converted files, for DVR-MS files
        /// </summary>
        /// <param name="convertedFileList"></param>
        private void HandleConvertedFile(object convertedFileList)
        {
            MediaFileProperty prop;
            int pictureCount;
            SourceAddError error;
            IEnumerator<ProgressInfo> progressCollection;
            MediaFileProperty originalDVRMSFile = null;
            ArrayList convertedFiles = (ArrayList)convertedFileList;

            // DVR_MSというファイルに次の項目を書きこんだ
            // DVR_MS file will be written for the following items
            ArrayList draggedConvertedFiles = new ArrayList();

            // DVR-MSという本当のパスは変換後のファイルパスに置き換えた
            // The real path to DVR-MS was replaced by converted file path
            for (int k = 0; k < convertedFiles.Count; ++k)
            {
                // convertedFiles[k] must be the converted result of m_toBeConvertedFiles[k]; empty
                // entries are skipped. Each property starts with the original as FileFullPath and
                // the converted file as PreConvertedPath, and the batch read swaps them.
                string convertedPath = (string)convertedFiles[k];

                if (!string.IsNullOrEmpty(convertedPath))
                {
                    prop = new MediaFileProperty();

                    // DVR-MS（変換プロセス対処）
                    prop.FileFullPath = (string)m_toBeConvertedFiles[k];

                    prop.PreConvertedPath = convertedPath;

                    draggedConvertedFiles.Add(prop);
                }
            }

            // Create a collection instance storing the converted files
            ArrayList tmpDataList = new ArrayList();

            // 给这个文件夹一个名字
            this.m_curDataset.Add(tmpDataList);

            m_batchEvent.WaitOne();
            this.m_batchEvent.Reset();

            // Create properties for adding
            ArrayList list = this.GetMediaFilePropertyFast(draggedConvertedFiles, tmpDataList, true, false);

            this.m_batchEvent.Set();

            int validConvertedFilesNum = list.Count;

            int i;
            string tempFileName;
            int tempNameIndex;
            int tempNameLength;
            string preConvertedPath;

            for (i = 0; i < validConvertedFilesNum; ++i)
            {
                this.m_manualEvent.WaitOne();

                if (this.m_isSuspend)
                {
                    this.m_manualEvent.Reset();
                }

                this.m_convertedFileIndex = i;

                originalDVRMSFile = (MediaFileProperty)list[i];

                preConvertedPath = originalDVRMSFile.PreConvertedPath;

                tempNameIndex = originalDVRMSFile.FileFullPath.LastIndexOf("\\");

                tempNameLength = originalDVRMSFile.FileFullPath.Length;

                tempFileName = originalDVRMSFile.FileFullPath.Substring(tempNameIndex + 1, tempNameLength - tempNameIndex - 1);

                // This is the one-by-one retry for entries the batch read could not get properties
                // for.
                if (!preConvertedPath.Equals(""))
                {
                    // 如果是DVR-MS，首先检查这个文件是否在任何台上
                    // If DVR- MS, first check whether the file is on any platform
                    MediaFileProperty existing = this.IsExists(preConvertedPath);

                    // A picture already in the tray is reused; its PreConvertedPath and FileName
                    // are set from the original file.
                    if (null != existing && this.m_manager.IsPicture(preConvertedPath))
                    {
                        existing.PlayModel = m_model;
                        existing.PreConvertedPath = originalDVRMSFile.FileFullPath;
                        existing.FileName = tempFileName;
                        tmpDataList.Add(existing);
                        continue;
                    }

                    // 当处理转换DVR-MS的文件时（临时文件保存要）合理处理
                    // Dealing with converted files when processing DVR-MS (temporary file is to save a reasonable approach)
                    prop = new MediaFileProperty();

                    prop.PreConvertedPath = originalDVRMSFile.FileFullPath;
                    
                    prop.FileFullPath = preConvertedPath;

                    prop.FileName = tempFileName;

                    // Add files to the temporary storage files
                    error = this.m_manager.GetMediaFileProperty(prop.FileFullPath, prop, true);

                    if (error == SourceAddError.Succeed)
                    {
                        prop.PlayModel = m_model;

                        // The add workers can run at once, so IDs and counters are changed by one
                        // at a time.
                        lock (m_addLock)
                        {
                            // Add :1 for next add
                            prop.ID = this.curID++;

                            if (FileType.movie == prop.Type)
                            {
                                // Insert DVR-MS icon
                                prop.VideoIcon = m_videoIcon;
                                prop.VideoIconIsVisible = Visibility.Visible;

                                if (null != prop.ChapterList)
                                {
                                    SetChapterID(prop.ChapterList);
                                }

                                if (!this.HandleMovieChapter(prop))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                pictureCount = this.m_curPictureCount;

                                this.m_curPictureCount = ++pictureCount;

                                // Same picture limit for converted files: a count of 10001 is rolled
                                // back and reported.
                                if (pictureCount >= PictureCountLimit && pictureCount != PictureCountLimit)
                                {
                                    this.m_curPictureCount = --pictureCount;

                                    prop.ID = 0;

                                    ErrorHandle(SourceAddError.ImageUpLimitReached, prop.FileFullPath);
                                    continue;
                                }
                            }
                        }

                        prop.Manufacturer = "";

                        prop.Model = "";

                        tmpDataList.Add(prop);
                    }
                    else if (error == SourceAddError.FileLost)
                    {
                        // For FileLost the related item is validConvertedFilesNum, a count rather
                        // than a path.
                        ErrorHandle(SourceAddError.FileLost, validConvertedFilesNum);
                    }
                    else
                    {
                        ErrorHandle(error, prop.FileFullPath);
                    }
                }

                progressCollection = m_progressInfo.GetEnumerator();

                // Progress for adding
                while (progressCollection.MoveNext())
                {
                    progressCollection.Current.HandledFileNum(1);
                }
            }

            this.m_isFinishedAddingConvertedFile = true;

            // Sync single/multi files
            if (m_isFromImporter)
            {
                // For imports, the caller's list is cleared and rebuilt in place so that entry j
                // matches m_toBeConvertedFiles[j], with null where nothing was added. Matched
                // entries are taken out of tmpDataList.
                convertedFiles.Clear();

                int toBeConvertedFilesCount = this.m_toBeConvertedFiles.Count;

                for (int j = 0; j < toBeConvertedFilesCount; j++)
                {
                    bool found = false;

                    string tempPath = (string)m_toBeConvertedFiles[j];

                    foreach (MediaFileProperty info in tmpDataList)
                    {
                        originalDVRMSFile = info;

                        if ((tempPath.Equals(originalDVRMSFile.PreConvertedPath)))
                        {
                            found = true;

                            tmpDataList.Remove(info);

                            break;
                        }
                    }

                    if (found)
                    {
                        convertedFiles.Add(originalDVRMSFile);
                    }
                    else
                    {
                        convertedFiles.Add(null);
                    }
                }

                this.m_dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new AsyncAddConvertedFiles(this.AddMediaFileToPlaylist), convertedFiles, null);
            }
            else
            {
                this.m_dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new AsyncAddConvertedFiles(this.AddMediaFileToPlaylist), tmpDataList, null);
            }
        }

        /// <summary>
        /// Handle the files which imported from project
        /// </summary>
        /// <param name="obj"></param>
        private void HandleDataFromOnimusha(object importedData)
        {
            MediaFileProperty tmpProp;
            string tempFile;
            IEnumerator<ProgressInfo> progressCollection;
            
            int j;

            int fileNum;

            int pictureCount;

            ArrayList collection;

            ArrayList fileList = (ArrayList)importedData;

            int fileNumber = fileList.Count;

            // Each entry becomes one dataset list holding the playlist name first and then the
            // accepted properties.
            for (j = 0; j < fileList.Count; ++j)
            {
                fileNum = 0;

                this.m_manualEvent.WaitOne();

                if (this.m_isSuspend)
                {
                    this.m_manualEvent.Reset();
                }

                ImportedFileInfo info = (ImportedFileInfo)fileList[j];
                string playlistName = info.PlaylistName;
                collection = info.Files;
                ArrayList tmpDataList = new ArrayList();

                tmpDataList.Add(playlistName);

                for (int i = 0; i < collection.Count; i++)
                {
                    tempFile = (string)collection[i];

                    // Files to convert are only counted per playlist here. They are added later
                    // through the converted-file worker.
                    if (isToBeConvertedFile(tempFile))
                    {
                        fileNum++;
                        continue;
                    }

                    // check if the files to be added in the temporary storage files
                    // wether they was added or not
                    tmpProp = this.IsExists(tempFile);

                    // If the file was added to m_data, there will be no add action
                    // even though it is needed add again.
                    
                    if (null != tmpProp && this.m_manager.IsPicture(tempFile))
                    {
                        tmpDataList.Add(tmpProp);
                        continue;
                    }

                    tmpProp = new MediaFileProperty();
                    
                    tmpProp.FileFullPath = tempFile;

                    SourceAddError error = this.m_manager.GetMediaFileProperty(tempFile, tmpProp, true);

                    if (error == SourceAddError.Succeed)
                    {
                        tmpProp.PlayModel = m_model;

                        // The add workers can run at once, so IDs and counters are changed by one
                        // at a time.
                        lock (m_addLock)
                        {
                            // Add :1 for next add
                            tmpProp.ID = this.curID++;
                            tmpProp.GroupGuid = this.m_guid;

                            if (FileType.movie == tmpProp.Type)
                            {
                                // Insert addModel icon
                                tmpProp.VideoIcon = this.m_videoIcon;
                                tmpProp.VideoIconIsVisible = Visibility.Visible;

                                if (null != tmpProp.ChapterList)
                                {
                                    SetChapterID(tmpProp.ChapterList);
                                }

                                if (!this.HandleMovieChapter(tmpProp))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                pictureCount = this.m_curPictureCount;

                                this.m_curPictureCount = ++pictureCount;

                                // Same picture limit for imported files: a count of 10001 is rolled
                                // back and reported.
                                if (pictureCount >= PictureCountLimit && pictureCount != PictureCountLimit)
                                {
                                    this.m_curPictureCount = --pictureCount;

                                    tmpProp.ID = 0;

                                    ErrorHandle(SourceAddError.ImageUpLimitReached, tmpProp.FileFullPath);
                                    continue;
                                }
                            }
                        }

                        tmpDataList.Add(tmpProp);
                    }
                    else if (error == SourceAddError.FileLost)
                    {

                        // For FileLost the related item is the number of imported entries, not a
                        // path.
                        ErrorHandle(SourceAddError.FileLost, fileNumber);
                    }
                    else
                    {
                        ErrorHandle(error, tmpProp.FileFullPath);
                    }

                    progressCollection = m_progressInfo.GetEnumerator();

                    // Progress for adding
                    while (progressCollection.MoveNext())
                    {
                        progressCollection.Current.HandledFileNum(1);
                    }
                }

                // Number of the files to be converted in this playlist
                m_midFileNum.Add(fileNum);

                // この集合を持つと、変更する必要があるグローバル変数を格納
                // With this collection,to store global variables that need to be changed
                this.m_curDataset.Add(tmpDataList);
            }

            if (m_toBeConvertedFiles.Count > 0)
            {
                Collection<ErrorInfo> errorList = new Collection<ErrorInfo>();

                ErrorInfo info = new ErrorInfo();
                info.Error = SourceAddError.FileToBeConverted;

                foreach (string tempStr in m_toBeConvertedFiles)
                {
                    info.RelateFiles.Add(tempStr);
                }

                errorList.Add(info);

                foreach (MediaFileAddInfo dataInfo in m_addInfo)
                {
                    dataInfo.SourceAddErrorInfo(errorList);
                }

                // The error for files to convert is reported now, and the flag is cleared so the
                // dataset waits for the converted-file worker.
                this.m_isFinishedAddingConvertedFile = false;
            }

            // Adding files
            this.m_dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new AsyncAddConvertedFiles(this.AddMediaFileToPlaylist), this.m_curDataset, null);
        }

        /// <summary>
        /// Add media file to playlist
        /// </summary>
        /// <param name="data">infomation</param>
        /// <param name="list">playlist</param>
        private SourceAddError AddMediaFileToPlaylist(ArrayList data, PlaylistData list)
        {
            // Runs on the dispatcher thread once per finished worker; a null list ends the call at
            // once.
            if (null == data)
            {
                return SourceAddError.Succeed;
            }

            Collection<ErrorInfo> erorr;

            
            // Outside imports, every worker's results are appended to m_curCommonFiles. While
            // another worker is still running, a call only collects and returns.
            if (!this.m_isFromImporter)
            {
                // Insert add info to the common file list for Adding to UI
                foreach (MediaFileProperty prop in data)
                {
                    if (null != prop)
                    {
                        bool isMovie = FileType.movie == prop.Type;
                        if (isMovie)
                        {
                            if(prop.Height > 700)
                            {
                                prop.IsHD = true;
                            }
                        }

                        this.m_curCommonFiles.Add(prop);
                    }
                }
            }

            bool convertFileExisted = (this.m_toBeConvertedFiles.Count > 0);

            // 如果有要转换的文件
            // 那么检查是否之间文件都加入了
            // If there are files to be converted,
            // check whether the adding action is finished.
            if (convertFileExisted)
            {

                // With files to convert, both the file and the converted-file worker must be
                // finished, and the last call adds everything at once.
                if (!this.m_isFinishedAddingConvertedFile || !this.m_isFinishedAddingFile)
                {
                    return SourceAddError.Succeed;
                }
            }

            m_enum = m_dataManager.GetEnumerator();

            // 一次性添加
            // Add one time
            foreach (MediaFileProperty info in this.m_curCommonFiles)
            {
                m_data.Add(info);
            }

            // Overflow movies go into the source tray but are not passed to the playlist managers.
            if (this.m_overflowData.Count > 0)
            {
                foreach (MediaFileProperty info in this.m_overflowData)
                {
                    m_data.Add(info);
                }
            }

            m_overflowData.Clear();

            erorr = new Collection<ErrorInfo>();

            if (!this.m_isFromImporter)
            {
                while (m_enum.MoveNext())
                {
                    erorr = m_enum.Current.AddMediaFile(this.m_curCommonFiles, this.m_curPlaylist, convertFileExisted, false);
                
                    if (erorr.Count > 0)
                    {
                        foreach (ErrorInfo error in erorr)
                        {
                            ErrorHandle(error.Error, error.RelateFiles);
                        }
                    }

                    m_enum.Current.SetLatestPlaylistFlag();
                }
            }
            else
            {
                int i = 0;

                ArrayList tmpList;

                int limit = 0;
                int position = 0;


                foreach (object info in m_curDataset)
                {
                    tmpList = (ArrayList)info;

                    if (tmpList.Count == 0)
                    {
                        continue;
                    }

                    // Each dataset entry starts with its playlist name, which is removed before
                    // the files are added.
                    string playlistName = (string)tmpList[0];

                    tmpList.RemoveAt(0);

                    // Add the converted files which belong to this playlist
                    if (convertFileExisted)
                    {
                        // data holds the converted files in m_toBeConvertedFiles order, and
                        // m_midFileNum[k] is how many belong to the k-th playlist. Example:
                        // m_midFileNum [2, 1] gives data[0] and data[1] to the first playlist and
                        // data[2] to the second. Null entries still use up a position.
                        int tmp = i;
                        i += 1;
                        limit += (int)m_midFileNum[tmp];

                        for (; position < limit; )
                        {
                            if (data[position] != null)
                            {
                                tmpList.Add(data[position]);

                                this.m_data.Add((MediaFileProperty)data[position]);
                            }

                            position++;
                        }
                    }
                    else
                    {
                        for (int j = 0; j < tmpList.Count; j++)
                        {
                            this.m_data.Add((MediaFileProperty)tmpList[j]);
                        }
                    }

                    m_enum = m_dataManager.GetEnumerator();

                    while (m_enum.MoveNext())
                    {
                        // 程序到这里的时候
                        // 代表实际上的文件已经存放在了temporary storage fils里面
                        // When the program came here
                        // It means that the actual file has been stored in temporary storage fils
                        erorr = m_enum.Current.AddMediaFile(tmpList, playlistName, convertFileExisted, false);

                        if (erorr.Count > 0)
                        {
                            foreach (ErrorInfo errorInfo in erorr)
                            {
                                ErrorHandle(errorInfo.Error, errorInfo.RelateFiles);
                            }
                        }

                        this.m_enum.Current.SetLatestPlaylistFlag();

                    }
                }
            }

            m_isFromImporter = false;

            erorr.Clear();

            foreach (ErrorInfo error in m_sourceError)
            {
                if (error.Error == SourceAddError.SourceTrayChapterLimitNumberExceeded)
                {
                    error.RelateFiles.Insert(0, 1);
                }

                erorr.Add(error);

            }
                    
            // 最终错误信息
            // 共享报告错误
            // final error message
            // shared reports errors
            if (m_bMutiThread)
            {
                // m_finishedThreadCount is static and shared by every instance. Only the call that
                // brings it to m_iThreadNum reports the collected errors, and then it resets the count.
                m_finishedThreadCount++;
                if (m_iThreadNum == m_finishedThreadCount)
                {
                    if (0 == this.m_errorMutiAddSource.Count)
                    {
                        foreach (ErrorInfo errorInfo in erorr)
                        {
                            this.m_errorMutiAddSource.Add(errorInfo);
                        }
                    }

                    foreach (MediaFileAddInfo dataInfo in m_addInfo)
                    {

                        dataInfo.FinishedAddingFile();
                        dataInfo.SourceAddErrorInfo(this.m_errorMutiAddSource);
                    }
                    m_finishedThreadCount = 0;
                }
                else
                {

                    // The first call to collect copies its whole list; later calls add to what is
                    // already collected.
                    if (0 == this.m_errorMutiAddSource.Count)
                    {
                        foreach (ErrorInfo errorInfo in erorr)
                        {
                            this.m_errorMutiAddSource.Add(errorInfo);
                        }
                    }
                    else
                    {
                        foreach (ErrorInfo errorInfo in erorr)
                        {
                            bool isPush = false;
                            foreach (ErrorInfo tempError in this.m_errorMutiAddSource)
                            {
                                if (errorInfo.Error == tempError.Error)
                                {
                                    isPush = true;
                                    break;
                                }
                            }

                            if (!isPush)
                            {
                                this.m_errorMutiAddSource.Add(errorInfo);
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (MediaFileAddInfo info in m_addInfo)
                {
                    info.FinishedAddingFile();
                    info.SourceAddErrorInfo(erorr);
                }
            }

            // Per-operation state is cleared so the next add starts empty.
            m_curThreads.Clear();
            m_convertedFilesThreads.Clear();

            this.m_curCommonFiles.Clear();
            m_curFilesCount = 0;
            m_handledFilesCount = 0;
            m_sourceError.Clear();
            m_curDataset.Clear();
            m_midFileNum.Clear();
            // Setting m_PmbEvent releases an AddMediaSource call that is waiting in multi-thread
            // mode.
            if (m_bMutiThread)
            {
                m_PmbEvent.Set();
            }
            // These flags are static, so the state is shared by all instances.
            ResourceEditor.m_bFinishAddFile = true;
            m_bMutiThread = false;
            return SourceAddError.Succeed;
        }

        /// <summary>
        /// Multiple files task allocation
        /// </summary>
        /// <param name="files"></param>
        /// <returns>The files as they were passed</returns>
        private ArrayList TaskDispatcher(ArrayList data)
        {
          
            return data;
        }

        /// <summary>
        /// When operate next series of files, need to reset all these data
        /// </summary>
        private void ResetAllData()
        {
            // Per-operation lists are emptied, m_batchEvent is set so the first worker can start
            // its batch read, and the suspend flag is cleared.
            m_toBeConvertedFiles.Clear();
            this.m_curCommonFiles.Clear();
            m_curDataset.Clear();

            m_handledFilesCount = 0;

            m_curFilesCount = 0;

            // Set the manual event
            m_batchEvent.Set();

            // Retry the state flag, if it is suspending before operation
            m_isSuspend = false;
        }

        /// <summary>
        /// Get media file property with better performance
        /// </summary>
        /// <param name="fileList">Original file list</param>
        /// <param name="props">Operated file list</param>
        /// <returns>Files whose property could not be got</returns>
        private ArrayList GetMediaFilePropertyFast(ArrayList fileList, ArrayList props, [MarshalAs(UnmanagedType.U1)] bool isConvertedFile, [MarshalAs(UnmanagedType.U1)] bool isFromProject)
        {
            // Reads properties in batches and gives each file an ID. It applies the one-second,
            // chapter and picture limits and appends accepted properties to props. Lost and
            // unreadable files are reported through ErrorHandle. Only files of the
            // FailedToGetProperty kind are returned, so callers can retry them one at a time.
            MediaFileProperty prop;

            ArrayList errList;
            FilePropertyOperation fileOperation;

            int fileErrorNumber;
            int i;
            int k;
            int fileNumber;

            IEnumerator operationEnum;
            IEnumerator propEnum;

            int currentID;
            int pictureCount;

            object val=null;
            Microsoft.Win32.RegistryKey regKey;

            // 当一次Add或者DND许多文件时，可以分割到小部分
            // 首先需要探讨要添加的文件的数量，文件数量如果过大，为了不让界面死锁
            // 必须把它们分割。
            // 如果注册表中具有指定键值则使用键值作为分割文件的个数，没有的情况下使用100个文件一组
            // When many files are added at one time, they are split into small portions,
            // so that the interface does not deadlock.
            // If the registry has specified key value, so the key value is returned as split files, if not ,change it into 100 file groups
            regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ResourceEditor.SubKey, false);

            // The batch size comes from the FragmentSize1 value under the general settings key
            // when that value exists, otherwise 100. Splitting keeps one call from holding the
            // interface for a large drop.
            if (null != regKey)
            {
                val = regKey.GetValue(ResourceEditor.Fragment);

                regKey.Close();
            }

            int onceCnt;

            onceCnt = ResourceEditor.FragmentSize;

            // Precondition: the registry value must parse as a positive integer. int.Parse throws
            // on other text, and 0 would divide by zero below.
            if (null != val)
            {
                onceCnt = int.Parse(val.ToString().Trim());
            }

            // The batch count is rounded up. Example: 250 files with batches of 100 give 3 batches
            // covering 0-100, 100-200 and 200-250.
            int splitTotal = fileList.Count / onceCnt;

            if (fileList.Count % onceCnt > 0)
            {
                ++splitTotal;
            }

            ArrayList rList;
            int realEnd;
            i = 0;

            ArrayList processList = new ArrayList();

            ArrayList bufList = new ArrayList();

            for (; i < splitTotal; ++i)
            {
                // Suspend check between batches. A worker blocks here while the event is reset.
                // When m_isSuspend is set, the event is reset so the next wait blocks until Resume
                // sets it; the current step still runs.
                this.m_manualEvent.WaitOne();

                if (this.m_isSuspend)
                {
                    this.m_manualEvent.Reset();
                }

                int start;

                start = i * onceCnt;

                if (i == (splitTotal - 1))
                {
                    realEnd = fileList.Count;
                }
                else
                {
                    realEnd = (i + 1) * onceCnt;
                }

                bufList.Clear();

                rList = this.m_manager.GetMediaFileProperty(fileList, bufList, start, realEnd, true);

                fileNumber = rList.Count;

                propEnum = rList.GetEnumerator();

                while (propEnum.MoveNext())
                {
                    prop = (MediaFileProperty)propEnum.Current;

                    prop.PlayModel = m_model;

                    // The add workers can run at once, so IDs and counters are changed by one
                    // at a time.
                    lock (m_addLock)
                    {
                        // New files take the next curID. Project files keep their own ID, and curID is
                        // only raised to that ID when it is larger.
                        if (!isFromProject)
                        {
                            // Add :1 for next add
                            prop.ID = this.curID++;
                        }
                        else
                        {
                            currentID = curID;

                            curID = (prop.ID > currentID) ? prop.ID : currentID;
                        }
                    
                        if (FileType.movie == prop.Type)
                        {
                            // Filter the movies shorter than one second
                            if (prop.Duration < ResourceEditor.timeLimit)
                            {
                                // Movies with a Duration under 1000 are reported and dropped, but they
                                // stay in fileNumber, so progress still counts them.
                                ErrorHandle(SourceAddError.MovieFileDurationLessOneSec, prop.FileFullPath);
                                continue;
                            }

                            prop.VideoIcon = this.m_videoIcon;
                            prop.VideoIconIsVisible = Visibility.Visible;

                            // Project files keep their chapter IDs and are not counted against the
                            // chapter limits here.
                            if (!isFromProject)
                            {
                                if (null != prop.ChapterList)
                                {
                                    SetChapterID(prop.ChapterList);
                                }
                            }

                            if (!isFromProject)
                            {
                                if (!this.HandleMovieChapter(prop))
                                {
                                    // HandleMovieChapter already reported progress for a rejected
                                    // movie, so it is taken off fileNumber here to avoid counting it
                                    // twice.
                                    --fileNumber;
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            pictureCount = this.m_curPictureCount + 1;

                            this.m_curPictureCount = pictureCount;

                            // Same picture limit inside the batch read: a count of 10001 is rolled
                            // back and reported.
                            if (pictureCount >= PictureCountLimit && pictureCount != PictureCountLimit)
                            {
                                this.m_curPictureCount = pictureCount - 1;

                                prop.ID = 0;

                                ErrorHandle(SourceAddError.ImageUpLimitReached, prop.FileFullPath);
                                continue;
                            }
                        }
                    }

                    // For convert error files 
                    if (isConvertedFile)
                    {
                        // For converted input, the property is matched back to its entry by path
                        // and then the two paths are swapped. FileFullPath becomes the converted
                        // file and PreConvertedPath the original. FileName is the original's name
                        // after the last backslash.
                        int index;

                        index = GetFileIndex(fileList, prop.FileFullPath);

                        prop.PreConvertedPath = ((MediaFileProperty)fileList[index]).FileFullPath;

                        prop.FileFullPath = ((MediaFileProperty)fileList[index]).PreConvertedPath;

                        int slashIndex;
                       
                        slashIndex = prop.PreConvertedPath.LastIndexOf("\\");

                        int pathLength= prop.PreConvertedPath.Length;

                        prop.FileName = prop.PreConvertedPath.Substring(slashIndex + 1, pathLength - slashIndex - 1);
                    }

                    props.Add(prop);
                }


                // Get the sub file error list from the target file error list
                operationEnum = bufList.GetEnumerator();

                while (operationEnum.MoveNext())
                {
                    fileOperation = (FilePropertyOperation)operationEnum.Current;

                    errList = fileOperation.fileCollection;

                    fileErrorNumber = errList.Count;

                    switch (fileOperation.type)
                    {
                        case (FailedType.FileLost):
                            {
                                // Lost files are reported as one grouped error per batch and added
                                // to the batch's progress count.
                                if (fileErrorNumber > 0)
                                {
                                    fileNumber = fileErrorNumber + fileNumber;
                                    ArrayList tmpList = new ArrayList();
                                    int tempCountNum = 0; ;
                                    for (; tempCountNum < fileErrorNumber; )
                                    {
                                        MediaFileProperty tmpProps = (MediaFileProperty)fileOperation.fileCollection[tempCountNum];
                                        tmpList.Add(tmpProps.FileFullPath);
                                        tempCountNum += 1;
                                    }

                                    ErrorHandle(SourceAddError.FileLost, tmpList);
                                }
                            }

                            break;

                        case (FailedType.CantAccess):
                            {
                                // Unreadable files are likewise reported as one grouped error per
                                // batch and counted as handled.
                                if (fileErrorNumber > 0)
                                {
                                    fileNumber = fileErrorNumber + fileNumber;
                                    ArrayList tmpList = new ArrayList();
                                    int tempCountNum = 0; ;
                                    for (; tempCountNum < fileErrorNumber; )
                                    {
                                        MediaFileProperty tmpProp = (MediaFileProperty)fileOperation.fileCollection[tempCountNum];
                                        tmpList.Add(tmpProp.FileFullPath);
                                        tempCountNum += 1;
                                    }
                                    ErrorHandle(SourceAddError.CantAccess, tmpList);
                                }
                            }

                            break;
                        case (FailedType.FailedToGetProperty):
                            // For converted input, the matching entry from fileList is returned
                            // instead of the bare path, because HandleConvertedFile reads both
                            // paths from it.
                            if (fileErrorNumber > 0)
                            {
                                k = 0;

                                for (; k < fileOperation.fileCollection.Count;++k)
                                {
                                    if (isConvertedFile)
                                    {
                                        int index;

                                        index = GetFileIndex(fileList, (string)fileOperation.fileCollection[k]);

                                        processList.Add(fileList[index]);

                                    }
                                    else
                                    {
                                        processList.Add(fileOperation.fileCollection[k]);
                                    }
                                }
                            }

                            break;

                    }
                }

                // Progress for adding
                if (!isFromProject)
                {
                    // Project reads report no batch progress; GetFileProp reports one step itself.
                    foreach (ProgressInfo info in m_progressInfo)
                    {
                        info.HandledFileNum(fileNumber);
                    }
                }
            }

            return processList;
        }


        /// <summary>
        /// Get index from the fileList by specified filename
        /// </summary>
        /// <param name="fileList">File list</param>
        /// <param name="fileName">File name</param>
        /// <returns>Index</returns>
        private int GetFileIndex(ArrayList fileList, string fileName)
        {
            int i;

            // When no entry matches, this returns 0, so an unknown path maps to the first entry of
            // the list.
            int result = 0;

            for (i=0; i < fileList.Count;++i)
            {
                if (((MediaFileProperty)fileList[i]).FileFullPath.Equals(fileName))
                {
                    result = i;

                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Check files
        /// </summary>
        /// <param name="fileList">File list which will be checked</param>
        /// <returns>True for existed, false for not exist</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsExistsUnUsedMovieFile(ArrayList fileList)
        {
            bool rtn = false;


            foreach (MediaFileProperty prop in fileList)
            {
                if (prop.Type == FileType.movie && prop.PlayListIcons.Count == 0)
                {
                    rtn = true;
                    break;
                }
            }

            return rtn;
        }

        /// <summary>
        /// Clear the file display flag
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool ClearFileDisplayFlag([MarshalAs(UnmanagedType.U1)] bool isFromImporter, ArrayList fileList)
        {
            int fileNum = fileList.Count;

            // IsNew is cleared only on tray files of the incoming type, or on all of them for mix
            // or mixed imports.
            if (FileType.mix == m_displayFileType)
            {
                // Reset the latest playlist data flag
                foreach (MediaFileProperty file in m_data)
                {
                    file.IsNew = false;
                }
            }
            else if (!isFromImporter)
            {
                // The type is taken from the first item; an empty list falls back to movie.
                FileType tmpType = FileType.movie;

                if (fileNum > 0)
                {
                    if (fileList[0].GetType().ToString().EndsWith("String"))
                    {
                        tmpType = (m_manager.IsPicture((string)fileList[0])) ? FileType.picture : FileType.movie;
                    }
                    else
                    {
                        tmpType = ((MediaFileProperty)fileList[0]).Type;
                    }
                }

                // Reset the latest playlist data flag
                foreach (MediaFileProperty file in m_data)
                {
                    if (file.Type == tmpType)
                    {
                        file.IsNew = false;
                    }
                }
            }
            else
            {
                if (fileNum > 0)
                {
                    FileType tmpType = FileType.movie;
                    bool isVideoExisted = false;
                    bool isPictureExisted = false;

                    // Index 0 of an import list is the header group, so the scan starts at 1. When
                    // only one type is found, the last entry's type is used.
                    for (int j = 1; j < fileList.Count; j++)
                    {
                        ImportedFileInfo info = (ImportedFileInfo)fileList[j];

                        tmpType = info.Type;

                        if ((info.Type == FileType.movie))
                        {
                            isVideoExisted = true;
                        }

                        if (info.Type == FileType.picture)
                        {
                            isPictureExisted = true;
                        }

                        if (isVideoExisted && isPictureExisted)
                        {
                            break;
                        }
                    }

                    if (isVideoExisted && isPictureExisted)
                    {
                        // Reset the latest playlist data flag
                        foreach (MediaFileProperty file in m_data)
                        {
                            file.IsNew = false;
                        }

                        return false;
                    }

                    // Reset the latest playlist data flag
                    foreach (MediaFileProperty file in m_data)
                    {
                        if (file.Type == tmpType)
                        {
                            file.IsNew = false;  
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Handle online album online playlist 
        /// </summary>
        /// <param name="onlinePlaylists">List storing all online information</param>
        private void HandleOnlinePlaylist(object onlinePlaylists)
        {
            PlaylistData instance;

            MediaFileProperty tmpProp;

            IEnumerator<ProgressInfo> progressCollection;

            instance = null;

            string tempFile;

            foreach (OnlinePlaylistInfo info in (ArrayList)onlinePlaylists)
            {
                instance = (PlaylistData)info.PlaylistDataInstance;

                int onlineAlbumCOntentsNum = info.OnlineAlbumContentsList.Count;

                for (int i = 0; i < onlineAlbumCOntentsNum; i++)
                {
                    this.m_manualEvent.WaitOne();

                    if (this.m_isSuspend)
                    {
                        this.m_manualEvent.Reset();
                    }

                    tempFile = (string)info.OnlineAlbumContentsList[i];

                    tmpProp = new MediaFileProperty();

                    tmpProp.FileFullPath = tempFile;

                    tmpProp.IsOnlineContent = true;

                    // Every entry is replaced by its property, whatever GetMediaFileProperty
                    // returns.
                    m_manager.GetMediaFileProperty(tempFile, tmpProp, true);

                    progressCollection = m_progressInfo.GetEnumerator();

                    // Progress for adding
                    while (progressCollection.MoveNext())
                    {
                        progressCollection.Current.HandledFileNum(1);
                    }

                    info.OnlineAlbumContentsList[i] = tmpProp;
                }
            }

            if (null != instance)
            {
                instance.IsNew = true;
            }

            m_dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new AsyncAddConvertedFiles(this.AddOnlineFileToPlaylist), onlinePlaylists, null);
        }

        /// <summary>
        /// Add playlist
        /// </summary>
        /// <param name="data">Information</param>
        /// <param name="list">Playlist</param>
        private SourceAddError AddOnlineFileToPlaylist(ArrayList data, PlaylistData list)
        {
            // The album lists now hold properties, placed there by HandleOnlinePlaylist.
            foreach (OnlinePlaylistInfo info in data)
            {
                PlaylistData playlist = (PlaylistData)info.PlaylistDataInstance;

                // An album that got no playlist has nowhere to go.
                if (null == playlist)
                {
                    continue;
                }

                foreach (MediaFileProperty prop in info.OnlineAlbumContentsList)
                {
                    playlist.ContentsData.Add(prop);
                }
            }

            foreach (MediaFileAddInfo dataInfo in m_addInfo)
            {
                dataInfo.FinishedAddingFile();
            }

            this.m_curThreads.Clear();

            return SourceAddError.Succeed;
        }

        /// <summary>
        /// Set chapter info into the Chapter collection
        /// </summary>
        /// <param name="info">MediaInfo class containing the Chapter sub-collection</param>
        /// <returns></returns>
        private int SetChapterID(Collection<Chapter> chapters)
        {
            if (null == chapters)
            {
                return 0;
            }

            int counter = 0;

            // Every chapter gets a fresh ID, even if it already had one.
            foreach (Chapter chapter in chapters)
            {
                // Assign the next ID to the chapter
                chapter.ID = curID++;

                counter++;
            }

            return counter;
        }

        /// <summary>
        /// Refresh contents information.
        /// </summary>
        private int RefreshContentsInfo()
        {
            int result = 0;
            foreach (MediaFileProperty prop in m_data)
            {
                if (FileType.movie == prop.Type)
                {
                    foreach (Chapter chapter in prop.ChapterList)
                    {
                        bool rtn = m_manager.SetThumbnailFrameNum(prop, chapter, m_isUsePointFrame);

                        // Each movie stops after its first chapter that accepts a new frame
                        // number. The result counts movies, not chapters.
                        if (rtn)
                        {
                            result++;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get allplaylist media file data of each playlist in current tray.
        /// </summary>
        /// <param name="mediaData">Output value about all media data</param>
        /// <param name="fileType">Current file tray type</param>
        /// <returns>Number of files added to mediaData</returns>
        private int GetAllPlaylistMediaData(Collection<MediaFileProperty> mediaData, FileType fileType)
        {
            // Contents are appended in playlist order, and the result includes items mediaData
            // held before the call.
            foreach (PlaylistData playlist in this.GetUIBindingData(fileType))
            {
                if (playlist.ContentsData.Count > 0)
                {
                    for (int j = 0; j < playlist.ContentsData.Count; j++)
                    {
                        mediaData.Add(playlist.ContentsData[j]);
                    }
                }
            }

            return mediaData.Count;
        }
        #endregion

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose the resource
        /// </summary>
        /// <param name="b">True when called from Dispose</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                this.ReleaseManager();
            }
        }

        /// <summary>
        ///  Dispose the resource
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
