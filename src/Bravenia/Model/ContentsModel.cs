/*
 * Forwards content-editing requests for a disc project (media files, playlists, the resource tray,
 * thumbnails, chapters, progress and add-file status) to an IResourceEditor chosen by disc type.
 * SetDiscType asks the PlaylistBuilder singleton for the editor that matches a DiscType and stores
 * it, so it has to run before any member that dereferences the editor directly. Calling it again
 * swaps the editor, and every later call goes to the new one. Except ClearMultiErrorInfoList and
 * ClearContentsData, which tolerate a missing editor, and PlaylistContentsAutoSort, which works on
 * the playlist itself, each member hands back whatever the editor returns.
 */
using System;
using System.Collections;
using Collections=System.Collections;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media.Imaging;
namespace Bravenia.Model {
/// <summary>
/// Thin delegating model: it holds no content state of its own, only the editor reference picked
/// for the current disc type.
/// </summary>
public class ContentsModel : IContentsModel	{
	/// <summary>
	/// Editor that receives nearly every call; null until SetDiscType runs, and null again if a
	/// later lookup finds no editor for the requested type.
	/// </summary>
	private IResourceEditor m_editor ;
	/// <summary>
	/// Disc type from the last SetDiscType call, stored even when no editor was found for it.
	/// </summary>
	private DiscType m_type ;
	/// <summary>
	/// Leaves the editor null, so SetDiscType must be called before the delegating members are
	/// usable.
	/// </summary>
	public ContentsModel()
	{
		//do nothing
	}
	/// <summary>
	/// Copies the field to a local once so the null check and the call use the same editor
	/// reference; with no editor set, nothing happens.
	/// </summary>
	public virtual void ClearMultiErrorInfoList() {
		IResourceEditor editor=m_editor;
		if (null != editor) {
			editor.ClearMultiErrorInfoList();
		}
	}
	/// <summary>
	/// The SourceAddError result is produced entirely by the editor; this method adds no checks of
	/// its own.
	/// </summary>
	public virtual SourceAddError AddMediaFile(ArrayList mediaFileList,PlaylistData playListName,bool isCopyModel) {
		return m_editor.AddMediaFile(mediaFileList,playListName,isCopyModel);
	}
	public virtual bool DeleteMediaFile(ArrayList fileList,PlaylistData playlist) {
		return m_editor.DeleteMediaFile(fileList,playlist);
	}
	public virtual bool SortMediaFile(PlaylistData playlist,int from,int to ) {
		return m_editor.SortMediaFile(playlist,from,to);
	}
	public virtual PlaylistData CreatePlaylist(FileType type, string playlistName,
		bool isAddModel) {
		return m_editor.CreatePlaylist(type,playlistName,isAddModel);
	}
	public virtual PlaylistData CreateMTreePlaylist(bool isAddModel) {
		return m_editor.CreateMTreePlaylist(isAddModel);
	}
	/// <summary>
	/// error is passed by reference so the editor can report why adding failed while still
	/// returning a list.
	/// </summary>
	public virtual ArrayList AddMTreeMediaSource(ArrayList fileList, PlaylistData playlist,
			bool isFromProject, ref SourceAddError error) {
		return m_editor.AddMTreeMediaSource(fileList, playlist, isFromProject, ref error);
	}
	public virtual bool DeletePlaylist(PlaylistData playListName) {
		return m_editor.DeletePlaylist(playListName);
	}
	public virtual int  RenamePlaylist(PlaylistData orgPlaylist,string  curPlaylistName) {
		return m_editor.RenamePlaylist(orgPlaylist,curPlaylistName); 
	}
	public virtual bool SortPlaylist(FileType type, int from, 
		int to )  {
		return m_editor.SortPlaylist(type,from,to);
	}
	public virtual bool PictureRotate(ArrayList picList,int  rotateDirection)  {
		return m_editor.PictureRotate(picList,rotateDirection);
	}
	/// <summary>
	/// Both origin flags and the by-reference error go through unchanged, so the editor alone
	/// decides how importer and project sources differ.
	/// </summary>
	public virtual ArrayList AddMediaSource(ArrayList fileList, PlaylistData playlist,
			bool isFromImporter, bool isFromProject, ref SourceAddError error) {
		return m_editor.AddMediaSource(fileList, playlist, isFromImporter, isFromProject, ref error);
	}
	public virtual SourceAddError AddConvertedMediaSource(ArrayList fileList, PlaylistData playlist) {
		return m_editor.AddConvertedMediaSource(fileList, playlist);
	}
	/// <summary>
	/// The target playlist is typed as Object here and is passed on without a cast, leaving its
	/// interpretation to the editor.
	/// </summary>
	public virtual ArrayList DragDropAdd(ArrayList fileList, Object playlist, ref SourceAddError error) {
		return m_editor.DragDropAdd(fileList, playlist, ref error);
	}
	public virtual int DeleteMediaSource(ArrayList fileList) {
		return m_editor.DeleteMediaSource(fileList);
	}
	public virtual ObservableCollection<PlaylistData> GetUIBindingData(FileType type) {
		return m_editor.GetUIBindingData(type);
	}
	/// <summary>
	/// Records the type first, then replaces the editor with the builder's one for that type;
	/// returns false when the builder gives null, in which case later direct-delegating calls have
	/// no editor to use.
	/// </summary>
	public virtual bool SetDiscType(DiscType type) {
		m_type=type;
		m_editor=PlaylistBuilder.GetInstance().GetIResourceEditor(type);
		return ( null != m_editor);
	}
	public virtual int GetPlaylistData(Collection<PlaylistData> playlistData) {
		return m_editor.GetPlaylistData(playlistData); 
	}
	/// <summary>
	/// Same local-copy pattern as ClearMultiErrorInfoList; reports false rather than failing when
	/// no editor has been set.
	/// </summary>
	public virtual bool ClearContentsData() {
		IResourceEditor editor=m_editor;
		return null == editor ? false : editor.ClearData();
	}
	public virtual bool IfContainsData() {
		return m_editor.IfContainsData();
	}
	public virtual int GetResourceTrayData(Collection<MediaFileProperty> trayData) {
		return m_editor.GetResourceTrayData(trayData);
	}
	public virtual bool SetDefaultPlaylistName(String name, FileType type) {
		return m_editor.SetDefaultPlaylistName(name, type);
	}
	public virtual ObservableCollection<MediaFileProperty> GetTrayBindingData() {
		return m_editor.GetTrayBindingData();
	}
	/// <summary>
	/// The only operation that bypasses the editor: sorting is done by the PlaylistData instance,
	/// so it works before SetDiscType, but a null playlist throws.
	/// </summary>
	public virtual bool PlaylistContentsAutoSort(PlaylistData playlist, SortType type) {
		return playlist.AutoSort(type);
	}
	/// <summary>
	/// Moving files between two playlists is a single editor call, so the from and to playlists are
	/// updated together by the editor rather than as separate delete and add steps here.
	/// </summary>
	public virtual int CutPasteContents(Collection<MediaFileProperty> fileList, PlaylistData from, PlaylistData to) {
		return m_editor.CutPasteContents(fileList, from, to);
	}
	public virtual bool ResourceTraySort(TraySortType type, SortDirection dir) {
		return m_editor.ResourceTraySort(type, dir);
	}
	public virtual bool UpdateVideoTakenTime(ArrayList videoList) {
		return m_editor.UpdateVideoTakenTime(videoList);
	}
	public virtual int SetPlaylistIcons(ArrayList icons) {
		return m_editor.SetPlaylistIcons(icons);
	}
	public virtual int SetVideoIcon(BitmapSource icon) {
		return m_editor.SetVideoIcon(icon);
	}
	public virtual bool SetDisplayModel(DisplayModel model) {
		return m_editor.SetDisplayModel(model);
	}
	public virtual EvcOpeError EventClustering(PlaylistData playlist, FileType type) {
		return m_editor.EventClustering(playlist, type);
	}
	public virtual int SetPlaylistData(Collection<PlaylistData> playlistData) {
		return m_editor.SetPlaylistData(playlistData); 
	}
	public virtual int CancelAddModel() {
		return m_editor.CancelAddModel(); 
	}
	public virtual CutOpeError UpdateVideoCutInfo(MediaFileProperty prop) {
		return m_editor.UpdateVideoCutInfo(prop);
	}
	public virtual int  SetFileAddInfoIf(MediaFileAddInfo info) {
		return m_editor.SetFileAddInfoIf(info);
	}
	public virtual int  DelFileAddInfoIf(MediaFileAddInfo info) {
		return m_editor.DelFileAddInfoIf(info);
	}
	public virtual bool SetDiscChangeOpeType(DiscChangeOpeType opeType) {
		return m_editor.SetDiscChangeOpeType(opeType);
	}
	public virtual int SetSpecialIcons(ArrayList icons) {
		return m_editor.SetSpecialIcons(icons);
	}
	public virtual int DeleteSamepathFiles(ArrayList files) {
		return m_editor.DeleteSamepathFiles(files);
	}
	public virtual int AddSamepathFiles(ArrayList files) {
		return m_editor.AddSamepathFiles(files);
	}
	/// <summary>
	/// The start and end indexes are passed through unvalidated; range handling is up to the
	/// editor.
	/// </summary>
	public virtual ArrayList GetImageThumbnail(PlaylistData playlist, int startIndex, int endIndex) {
		return m_editor.GetImageThumbnail(playlist, startIndex, endIndex);
	}
	public virtual int GetCurID() {
		return m_editor.GetCurID();
	}
	public virtual ArrayList SetStillMovieCount(int stillCount, int movieCount) {
		return m_editor.SetStillMovieCount(stillCount, movieCount);
	}
	/// <summary>
	/// Attach and detach are forwarded in pairs to the same editor, so a ProgressInfo attached
	/// before a disc type change stays with the old editor and is not detached from it by later
	/// calls.
	/// </summary>
	public virtual void AttachProgressObj(ProgressInfo obj) {
		m_editor.AttachProgressObj(obj);
	}
	public virtual void DetachProgressObj(ProgressInfo obj) {
		m_editor.DetachProgressObj(obj);
	}
	public virtual ArrayList SetChapterNumber(int sourceTrayChapter, int playlistChapter) {
		return m_editor.SetChapterNumber(sourceTrayChapter, playlistChapter);
	}
	public virtual PlaylistData CreateSpecPlaylist(FileType type, string playlistName, int existsChapterNumber, int existsContentsNumber) {
		return m_editor.CreateSpecPlaylist(type, playlistName, existsChapterNumber, existsContentsNumber);
	}
	public virtual bool CancelAddingFileOperation(CancleOperation operation) {
		return m_editor.CancelAddingFileOperation(operation);
	}
	public virtual bool SystemShutdown() {
		return m_editor.SystemShutdown();
	}
	public virtual bool KillTemStorage() {
		return m_editor.KillTemStorage();
	}
	public virtual MediaFileProperty GetFileProp(string fileFullPath) {
		return m_editor.GetFileProp(fileFullPath);
	}
	/// <summary>
	/// chapter is filled in by reference by the editor, next to the file property it returns.
	/// </summary>
	public virtual MediaFileProperty GetChapterByID(int playlistId, int chapterId, ref Chapter chapter) {
		return m_editor.GetChapterByID(playlistId, chapterId, ref chapter);
	}
	public virtual ArrayList GetChapterThumbnail(MediaFileProperty prop,Chapter chapter) {
		return m_editor.GetChapterThumbnail(prop,chapter);
	}
	public virtual int GetPlaylistCount(FileType type) {
		return m_editor.GetPlaylistCount(type);
	}
	public virtual bool AddOnlineContents(ArrayList contents, ref SourceAddError error, FileType type) {
		return m_editor.AddOnlineContents(contents,ref error,type);
	}
	public virtual bool AddOnlineContentsOneByOne(PlaylistData playlist, OnlineFileProperty prop) {
		return m_editor.AddOnlineContentsOneByOne(playlist, prop);
	}

	/// <summary>
	/// type comes back by reference, so the caller learns which kind of playlist was renamed.
	/// </summary>
	public virtual bool RenamePlaylistByID(int playlistId, string newPlaylistName, ref FileType type) {
		return m_editor.RenamePlaylistByID(playlistId, newPlaylistName, ref type);
	}

	public virtual bool GetItemTypeById(int machingId, ref FileType type) {
		return m_editor.GetItemTypeById(machingId, ref type);
	}

	public virtual bool ProjectFlagSettingChanged(Object flag) {
		return m_editor.ProjectFlagSettingChanged(flag);
	}
	public virtual bool GetStatusFinshedAddFile() {
		return m_editor.GetStatusFinshedAddFile();
	}
	/// <summary>
	/// Thread count and both status flags are handed to the editor together;
	/// GetStatusFinshedAddFile reads the editor's resulting finished state.
	/// </summary>
	public virtual void SetStatusThreadStart(int iThreadNum, bool bFinishAddFile, bool bMutiThread) {
		m_editor.SetStatusThreadStart(iThreadNum, bFinishAddFile, bMutiThread);
	}
	/// <summary>
	/// Builds one thumbnail synchronously through the editor, with rotation, size and orientation
	/// forwarded as given.
	/// </summary>
	public virtual BitmapSource GetImageThumbnailNoThread(string fileName, int degree, int width, int height, int orientation, bool isDetailModel) {
		return m_editor.GetImageThumbnailNoThread(fileName, degree, width, height, orientation, isDetailModel);
	}
	public virtual void AddVMSMediaSoure(string strPath, PlaylistData playlist, ref SourceAddError error) {
		m_editor.AddVMSMediaSoure(strPath, playlist, ref error);
	}
	public virtual void SetMTrayEventClusteringFlag(bool bFlag) {
		m_editor.SetMTrayEventClusteringFlag(bFlag);
	}
	public virtual void SetMultiEventClusteringFlag(bool bFlag, int iMultiNum) {
		m_editor.SetMultiEventClusteringFlag(bFlag, iMultiNum);
	}
	public virtual void ClearChapterNum() {
		m_editor.ClearChapterNum();
	}
	/// <summary>
	/// The discType argument is forwarded as is and is independent of the type stored by
	/// SetDiscType.
	/// </summary>
	public virtual int GetResourceData(Collection<MediaFileProperty> mediaData, DiscType discType) {
		return m_editor.GetResourceData(mediaData, discType);
	}
}
}
