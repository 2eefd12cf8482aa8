/*
 * Declares an editing facade over the source tray and playlists. It covers adding media from file
 * lists, drag and drop, converted files, online contents and MTree sources; deleting, sorting and
 * cutting and pasting contents; and reading thumbnails, chapters and tray data. It takes an
 * IPlaylistDataManager through AddIPlaylistDataManager, reports progress to attached ProgressInfo
 * observers and reports add results to registered MediaFileAddInfo callbacks. Add operations
 * report failures as SourceAddError, either as the return value or through a ref parameter.
 */
using System.Collections.ObjectModel;
using System.Collections;
using System.Windows.Media.Imaging;
namespace Bravenia.Model
{
    public interface IResourceEditor
    {
        void ClearMultiErrorInfoList();

        /// <summary>
        /// Returns one SourceAddError for the whole list, whereas AddMediaSource returns an
        /// ArrayList and reports its error through a ref parameter.
        /// </summary>
        SourceAddError AddMediaFile(ArrayList mediaFileList, PlaylistData playListName, bool isCopyModel);
        

        bool DeleteMediaFile(ArrayList fileList, PlaylistData playlistName);
        

        PlaylistData CreatePlaylist(FileType type, string playlistName, bool isAddModel);
        

        bool SortMediaFile(PlaylistData playlist, int from, int to);        

        bool DeletePlaylist(PlaylistData playlist);
        

        int RenamePlaylist (PlaylistData orgPlaylist,string curPlaylistName);

        bool SortPlaylist(FileType type, int from, int to);
        

        bool PictureRotate(ArrayList pictureList, int rotateDirection);
        

        ObservableCollection<PlaylistData> GetUIBindingData(FileType type);

        /// <summary>
        /// error is ref, so the caller must initialize it before the call and reads the outcome
        /// from it afterwards alongside the returned list.
        /// </summary>
        ArrayList AddMediaSource(ArrayList fileList, PlaylistData playlist, bool isFromImporter, bool isFromProject, ref SourceAddError error);

        SourceAddError AddConvertedMediaSource(ArrayList fileList, PlaylistData playlist);
        

        /// <summary>
        /// Unlike AddMediaSource, the target playlist is typed as object, matching
        /// IPlaylistDataManager.AddMediaFile.
        /// </summary>
        ArrayList DragDropAdd(ArrayList fileList, object playlist, ref SourceAddError error);
        
        int DeleteMediaSource(System.Collections.ArrayList fileList);

        int GetPlaylistData(Collection<PlaylistData> playlistData);


        bool ClearData();

        bool IfContainsData();

        /// <summary>
        /// Links the IPlaylistDataManager, whose methods share many of the names and signatures
        /// declared here.
        /// </summary>
        bool AddIPlaylistDataManager(IPlaylistDataManager manager);

        int GetResourceTrayData(Collection<MediaFileProperty> trayData);       

        bool SetDefaultPlaylistName(string name, FileType type);

        ObservableCollection<MediaFileProperty> GetTrayBindingData();

        int CutPasteContents(Collection<MediaFileProperty> fileList, PlaylistData from, PlaylistData to);

        bool ResourceTraySort(TraySortType type, SortDirection dir);

        bool UpdateVideoTakenTime(ArrayList videoList);

        int SetPlaylistIcons(ArrayList icons);

        int SetVideoIcon(BitmapSource icon);

        void SetFileType(FileType type);
        bool SetDisplayModel(DisplayModel model);
        bool SetDiscType(DiscType type);
        

        // EVC
        EvcOpeError EventClustering(PlaylistData playlist, FileType type);
        int SetPlaylistData(Collection<PlaylistData> playlistData);

        int CancelAddModel();
        

        CutOpeError UpdateVideoCutInfo(MediaFileProperty prop);
        

        /// <summary>
        /// Pairs with DelFileAddInfoIf, which takes a MediaFileAddInfo to remove a registration
        /// made here.
        /// </summary>
        int SetFileAddInfoIf(MediaFileAddInfo info);
        
        int DelFileAddInfoIf(MediaFileAddInfo info);
        
        bool SetDiscChangeOpeType(DiscChangeOpeType opeType);

        int SetSpecialIcons(ArrayList icons);

        int DeleteSamepathFiles(ArrayList files);
        int AddSamepathFiles(ArrayList files);


        ArrayList GetImageThumbnail(PlaylistData playlist, int startIndex, int endIndex);

        int GetCurID();
        
        ArrayList SetStillMovieCount(int stillCount, int movieCount);

        ArrayList SetChapterNumber(int sourceTrayChapter, int playlistChapter);

        /// <summary>
        /// AttachProgressObj and DetachProgressObj form a pair around a ProgressInfo observer that
        /// receives handled-file counts.
        /// </summary>
        void AttachProgressObj(ProgressInfo obj);

        void DetachProgressObj(ProgressInfo obj);

        PlaylistData CreateSpecPlaylist(FileType type, string playlistName, int existsChapterNumber, int existsContentsNumber);

        bool CancelAddingFileOperation(CancleOperation operation);

        bool SystemShutdown();

        bool KillTemStorage();

        MediaFileProperty GetFileProp(string fileFullPath);

        /// <summary>
        /// Returns the file property that holds the chapter and hands the Chapter itself back
        /// through the ref parameter, so one call yields both.
        /// </summary>
        MediaFileProperty GetChapterByID(int playlistId, int chapterId, ref Chapter chapter);

        ArrayList GetChapterThumbnail(MediaFileProperty prop, Chapter chapter);

        int GetPlaylistCount(FileType type);

        bool AddOnlineContents(ArrayList contents, ref SourceAddError error, FileType type);

        bool AddOnlineContentsOneByOne(PlaylistData playlist, OnlineFileProperty prop);

        bool RenamePlaylistByID(int playlistId, string newPlaylistName, ref FileType type);

        /// <summary>
        /// The bool carries the outcome and the FileType comes back through ref, so type is only
        /// meaningful when the call returns true.
        /// </summary>
        bool GetItemTypeById(int machingId, ref FileType type);

        bool ProjectFlagSettingChanged(object flag);

        PlaylistData CreateMTreePlaylist(bool isAddModel);

        /// <summary>
        /// MTree counterpart of AddMediaSource, with the same ref error pattern but without the
        /// importer flag.
        /// </summary>
        ArrayList AddMTreeMediaSource(ArrayList fileList, PlaylistData playlist, bool isFromProject, ref SourceAddError error);

        SourceAddError AddMTreeMediaFileToPlaylist(ArrayList data, PlaylistData playlist);

        void AddMTreeLegalMediaFiles(ArrayList param);

        void HandleMTreeMediaFile(object sourceList);

        void SetFromPMBLabel(bool b);

        bool GetStatusFinshedAddFile();

        void SetStatusThreadStart(int iThreadNum, bool bFinishAddFile, bool bMutiThread);

        BitmapSource GetImageThumbnailNoThread(string fileName, int degree, int width, int height, int orientation, bool isDetailModel);

        void AddVMSMediaSoure(string strPath, PlaylistData playlist, ref SourceAddError error);

        void SetMTrayEventClusteringFlag(bool bFlag);

        void SetMultiEventClusteringFlag(bool bFlag, int iMultiNum);

        void ClearChapterNum();

        int GetResourceData(Collection<MediaFileProperty> mediaData, DiscType discType);
    }
}
