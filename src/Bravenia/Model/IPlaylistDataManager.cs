/*
 * Declares a playlist store that IResourceEditor.AddIPlaylistDataManager accepts. Playlists are
 * grouped and counted per FileType, and they can be created, renamed, sorted by from/to index and
 * deleted. Media files are added, sorted and removed within them. An IPlaylistRule, whose methods
 * quantify counts and report number limits, is supplied through SetIPlaylistRule. MediaFileAddInfo
 * callbacks are registered with SetFileAddInfoIf and removed with DelFileAddInfoIf.
 */
using System.Collections.ObjectModel;
using System.Collections;
using System.Linq;

namespace Bravenia.Model
{
    public interface IPlaylistDataManager
    {
        /// <summary>
        /// Fills the collection the caller passes in instead of returning a new one.
        /// </summary>
        int GetPlaylistData(Collection<PlaylistData> playlistData);

        int GetPlaylistCount(FileType type);

        ObservableCollection<PlaylistData> GetUIBindingData(FileType type);

        Collection<MediaFileProperty> GetGroupData(FileType type);

        /// <summary>
        /// The target playlist is typed as object here, while DeleteMediaFile takes a PlaylistData.
        /// Problems are returned as a collection of ErrorInfo, not as a single code.
        /// </summary>
        Collection<ErrorInfo> AddMediaFile(ArrayList fileList, object playlist, bool isExistsConvertsFile, bool isCopyModel);

        void SetFromPMB(bool bFromPMB, bool bRepeat);

        bool DeleteMediaFile(ArrayList fileList, PlaylistData playlist);

        PlaylistData CreatePlaylist(FileType type, string playlistName, bool isAddModel, bool isEventClustering);

        PlaylistData CreateMTreePlaylist(bool isAddModel, bool isEventClustering);

        Collection<ErrorInfo> AddMTreeMediaFile(ArrayList fileList, object playlist, bool isExistsConvertsFile, bool isCopyModel);

        PlaylistData CreateSpecPlaylist(FileType type, string playlistName, int existsChapterNumber, int existsContentsNumber);

        /// <summary>
        /// from and to are positions within one playlist; SortPlaylist takes the same pair for
        /// playlists of one FileType.
        /// </summary>
        bool SortMediaFile(PlaylistData playlist, int from, int to);

        bool DeletePlaylist(PlaylistData playlistName);

        int RenamePlaylist(PlaylistData oriPlaylistName, string curPlaylistName, bool isEventClustering);

        bool SortPlaylist(FileType type, int from, int to);

        void SetIPlaylistRule(IPlaylistRule rule);

        void SetDiscType(DiscType type);

        Collection<ErrorInfo> SetPlaylistData(Collection<PlaylistData> playlistData, bool isEventClustering, PlaylistData playlist, DiscChangeOpeType opeType);

        bool ClearData();

        void SetFileType(FileType type);

        bool SetDefaultPlaylistName(string name, FileType type);

        int CancelAddModel();

        int DeleteGroupData(FileType type);

        int SetPlaylistIcons(ArrayList icons);

        ArrayList updateVideoChapterInfo(string mediaFileName);

        int SetFileAddInfoIf(MediaFileAddInfo info);

        int DelFileAddInfoIf(MediaFileAddInfo info);

        int GetPlaylistsCapacity(FileType type, bool isSpecifiedPlaylist);

        bool ClearDummy();

        int preSetPlaylistData(Collection<PlaylistData> datas, FileType ftype);

        int DeleteSamepathFiles(ArrayList files);

        bool SetLatestPlaylistFlag();

        bool UpdateMediaFileTakenTime(ArrayList fileList);

        void ClearEmptyPlaylist();

        PlaylistData GetPlaylistById(int playlistId);

        /// <summary>
        /// type is passed by ref, so the implementation can write a FileType back to the caller,
        /// and the caller must initialize it before the call.
        /// </summary>
        bool RenamePlaylistByID(int playlistId, string newPlaylistName, ref FileType type);

        int QuantifyPlaylistContent(FileType type, int iNumber);
    }
}
