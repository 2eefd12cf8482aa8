/*
 * Declares the contracts for the content, disc and online-service models, without any
 * implementation. IContentsModel covers playlists, the resource tray, media sources, thumbnails,
 * chapters and add-file thread status. IDiscModel pairs getters and setters for disc format,
 * settings, template, title and state with load-default and change-flag calls. The two notify
 * interfaces are callback sets: OnlineServiceProxy.AttachNotify plugs an IOnlineServiceNotify into
 * its native callback object. Many signatures share enums from ModelType.cs and MetaData.cs, such
 * as FileType, DiscType, CancleOperation and DISC_STATE.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Bravenia.Model
{
    /// <summary>
    /// Results come back in several shapes: a bool, an int, or a dedicated error enum such as
    /// SourceAddError, EvcOpeError or CutOpeError. Several add paths return an ArrayList and also
    /// hand back a SourceAddError through a ref parameter.
    /// </summary>
    public interface IContentsModel
    {
        void ClearMultiErrorInfoList();

        SourceAddError AddMediaFile(ArrayList mediaFileList, PlaylistData playListName, bool isCopyModel);

        bool DeleteMediaFile(ArrayList fileList, PlaylistData playlistName);

        bool SortMediaFile(PlaylistData playlist, int from, int to);

        PlaylistData CreatePlaylist(FileType type, string playlistName, bool isAddModel);

        PlaylistData CreateMTreePlaylist(bool isAddModel);

        /// <summary>
        /// Returns a result list and also reports the add outcome through the ref error, so one
        /// call yields both.
        /// </summary>
        ArrayList AddMTreeMediaSource(ArrayList fileList, PlaylistData playlist, bool isFromProject, ref SourceAddError error);

        PlaylistData CreateSpecPlaylist(FileType type, string playlistName, int existsChapterNumber, int existsContentsNumber);
        
        bool DeletePlaylist(PlaylistData playList);

        int RenamePlaylist(PlaylistData orgPlaylist, string curPlaylistName);

        bool SortPlaylist(FileType type, int from, int to);

        bool PictureRotate(ArrayList picList, int retateDirection);

        /// <summary>
        /// Same list-plus-ref-error shape as AddMTreeMediaSource, with separate flags for importer
        /// and project origins.
        /// </summary>
        ArrayList AddMediaSource(ArrayList fileList, PlaylistData playlist, bool isFromImporter, bool isFromProject, ref SourceAddError error);

        SourceAddError AddConvertedMediaSource(ArrayList fileList, PlaylistData playlist);

        ArrayList DragDropAdd(ArrayList fileList, object playlist, ref SourceAddError error);

        int DeleteMediaSource(ArrayList fileList);

        ObservableCollection<PlaylistData> GetUIBindingData(FileType type);

        bool SetDiscType(DiscType type);

        /// <summary>
        /// The caller supplies the collection instead of receiving a new one; the only value
        /// returned is an int.
        /// </summary>
        int GetPlaylistData(Collection<PlaylistData> playlistData);

        bool ClearContentsData();

        bool IfContainsData();

        /// <summary>
        /// Takes a caller-supplied Collection&lt;MediaFileProperty&gt;, following the same pattern
        /// as GetPlaylistData.
        /// </summary>
        int GetResourceTrayData(Collection<MediaFileProperty> trayData);

        bool SetDefaultPlaylistName(string name, FileType type);

        ObservableCollection<MediaFileProperty> GetTrayBindingData();

        bool PlaylistContentsAutoSort(PlaylistData playlist, SortType type);

        int CutPasteContents(Collection<MediaFileProperty> fileList, PlaylistData from, PlaylistData to);

        bool ResourceTraySort(TraySortType type, SortDirection dir);

        bool UpdateVideoTakenTime(ArrayList videoList);

        int SetPlaylistIcons(ArrayList icons);

        int SetVideoIcon(System.Windows.Media.Imaging.BitmapSource icon);

        bool SetDisplayModel(DisplayModel model);

        EvcOpeError EventClustering(PlaylistData playlist, FileType type);

        /// <summary>
        /// Counterpart to GetPlaylistData, taking the same Collection&lt;PlaylistData&gt; shape in
        /// the other direction.
        /// </summary>
        int SetPlaylistData(Collection<PlaylistData> playlistData);

        int CancelAddModel();

        CutOpeError UpdateVideoCutInfo(MediaFileProperty prop);

        int SetFileAddInfoIf(MediaFileAddInfo info);

        int DelFileAddInfoIf(MediaFileAddInfo info);

        bool SetDiscChangeOpeType(DiscChangeOpeType opeType);

        int SetSpecialIcons(ArrayList icons);

        int DeleteSamepathFiles(ArrayList files);

        int AddSamepathFiles(ArrayList files);

        ArrayList GetImageThumbnail(PlaylistData playlist, int startIndex, int endIndex);

        int GetCurID();

        ArrayList SetStillMovieCount(int stillCount, int movieCount);

        /// <summary>
        /// Paired with DetachProgressObj, which takes the same ProgressInfo object.
        /// </summary>
        void AttachProgressObj(ProgressInfo obj);

        void DetachProgressObj(ProgressInfo obj);

        ArrayList SetChapterNumber(int sourceTrayChapter, int playlistChapter);

        /// <summary>
        /// CancleOperation includes Suspend and Resume as well as cancel and keep/clear variants,
        /// so this call is not limited to cancelling.
        /// </summary>
        bool CancelAddingFileOperation(CancleOperation operation);
        
        bool SystemShutdown();

        bool KillTemStorage();

        MediaFileProperty GetFileProp(string fileFullPath);

        /// <summary>
        /// Returns the MediaFileProperty directly and hands back the matching Chapter through the
        /// ref parameter.
        /// </summary>
        MediaFileProperty GetChapterByID(int playlistId, int chapterId, ref Chapter chapter);

        ArrayList GetChapterThumbnail(MediaFileProperty prop, Chapter chapter);

        int GetPlaylistCount(FileType type);

        bool AddOnlineContents(ArrayList contents, ref SourceAddError error, FileType type);

        bool AddOnlineContentsOneByOne( PlaylistData playlist, OnlineFileProperty prop);


        /// <summary>
        /// Hands back the renamed item's FileType through the ref parameter alongside the bool
        /// result.
        /// </summary>
        bool RenamePlaylistByID(int playlistId, string newPlaylistName, ref FileType type);

        /// <summary>
        /// Reports the item's FileType only through the ref parameter; the bool is the only other
        /// output.
        /// </summary>
        bool GetItemTypeById(int machingId, ref FileType type);

        bool ProjectFlagSettingChanged(object flag);

        bool GetStatusFinshedAddFile();

        /// <summary>
        /// Sets the add-file thread state that GetStatusFinshedAddFile reads back as a bool.
        /// </summary>
        void SetStatusThreadStart(int iThreadNum, bool bFinishAddFile, bool bMutiThread);

        /// <summary>
        /// Returns a single BitmapSource directly, unlike GetImageThumbnail, which returns an
        /// ArrayList for an index range of a playlist.
        /// </summary>
        BitmapSource GetImageThumbnailNoThread(string fileName, int degree, int width, int height, int orientation, bool isDetailModel);

        void AddVMSMediaSoure(string strPath, PlaylistData playlist, ref SourceAddError  error);

        void SetMTrayEventClusteringFlag(bool bFlag);

        void SetMultiEventClusteringFlag(bool bFlag, int iMultiNum);

        void ClearChapterNum();

        int GetResourceData(Collection<MediaFileProperty> mediaData, DiscType discType);
    }

    /// <summary>
    /// Mostly Get/Set pairs over disc settings. GetDiscModelChangeFlag and SetDiscModelChangeFlag
    /// carry a separate change flag.
    /// </summary>
    public interface IDiscModel
    {
        DiscFormatSelect GetDiscFormat();

        bool SetDiscFormat(DiscFormatSelect discFormat);

        DetailSettingInfo GetDetailSetting();

        bool SetDetailSetting(DetailSettingInfo detailSettingInfo);

        DiscTemplate GetDiscTemplate();

        bool SetDiscTemplate(DiscTemplate discTemplate);

        OpenningMovieInfo GetOpenningMovie();

        bool SetOpenningMovie(OpenningMovieInfo openningMovie);

        TemplateDetailSetting GetTemplateDetailSetting();

        bool SetTemplateDetailSetting(TemplateDetailSetting  openningMovie);

        SlideShowInfo GetSlideShow();

        bool SetSlideShow(SlideShowInfo slideShow);

        string GetDiscTitle();

        bool SetDiscTitle(string title);

        DISC_STATE GetDiscState();

        void SetDiscState(DISC_STATE state);

        bool GetAdjustBitrate();

        void SetAdjustBitrate(bool flag);

        /// <summary>
        /// Takes a DISC_FORMAT and hands back two strings through the ref parameters cateGuid and
        /// temGuid.
        /// </summary>
        bool LoadDefaultDiscTemplateInfo(DISC_FORMAT discFormat, ref string cateGuid, ref string temGuid);

        bool LoadDefaultDetailSettingInfo();

        bool LoadDefaultSlideShowInfo();

        bool GetDiscModelChangeFlag();

        void SetDiscModelChangeFlag(bool flag);

        bool SaveSystemSettingForDetailSetting();

        void ClearDiscModelData();

        string PlugGuid
        {
            get;
            set;
        }

        /// <summary>
        /// A 16-bit unsigned flag value with both get and set.
        /// </summary>
        UInt16 SystemSettingFlag
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Read-only ErrorList exposing ErrorEvent entries; no setter is declared.
    /// </summary>
    public interface IErrorEventArgs
    {
        IList<ErrorEvent> ErrorList { get; }        
    }

    /// <summary>
    /// Eight callbacks, including OnBegin and OnEnd; OnProgress reports a current value and a
    /// total.
    /// </summary>
    public interface IOnlineServiceNotify
    {
        void OnBegin();

        void OnStarted(Object info);

        void OnCompleted(Object obj);

        void OnError(int errorCode,Object albumCollection);

        void OnProgress(int progressValue,int progressTotal);

        void OnCancelled(Object obj);

        void OnEnumerate(Object obj);

        void OnEnd();

    }

    /// <summary>
    /// Six callbacks: the same set as IOnlineServiceNotify minus OnBegin and OnProgress.
    /// </summary>
    public interface IOnlineServiceNotifySS
    {
        void OnStarted(Object info);

        void OnCompleted(Object obj);

        void OnError(int errorCode, Object albumCollection);

        void OnCancelled(Object obj);

        void OnEnumerate(Object obj);

        void OnEnd();
    }
}
