/*
 * Result codes for adding files to the source tray or a playlist. They are returned by
 * IResourceEditor.AddMediaFile and written through the ref parameters of its other add methods.
 */
using System.Windows;

namespace Bravenia.Model
{    
    // 文件添加错误
    public enum SourceAddError
    {
        /// <summary>
        /// UnKnown is 0 and Succeed is 1, so a default-initialized value is UnKnown, not success.
        /// Code that checks for success must compare against Succeed rather than zero.
        /// </summary>
        UnKnown = 0,    // 未知
        Succeed,        // 成功
        IllegalFile,
        FileLost,
        DestroyedFile,
        CantAccess,
        SamePathVideoFileInSourceTray,
        SamePathVideoFilesInSourceTray,
		SamePathImageFileInSourceTrayAndNotInSpecifiedPlaylist,
		SamePathImageFileInSourceTrayAndInSpecifiedPlaylist,
        MovieFileDurationLessOneSec,					//动画秒数在1秒以下
        MovieFileNoAudioStream,                         // 动画无音频数据
        ChapterUpLimitReached,          // 章达到了上限
        MovieChapterUpLimitReached,     // 动画章达到了上限
        ImageUpLimitReached,			// 静止画达到了上限
        SourceTrayContentsLimitNumberReached,
		SourceTrayContentsLimitNumberExceeded	,
        SourceTrayChapterLimitNumberReached,
        SourceTrayChapterLimitNumberExceeded,
        SourceTrayChapterLimitNumberAlreadyReached,		//到达Source Tray的Chapter数的上限。
		SourceTrayChapterLimitNumberReachedDuringCopyAction,//复制作业中向Source Tray增加Chapter达到上限值的情况
		FileTypeMisMatchPlaylistType,					//添加的文件种类和播放列表的种类不同时
		FilesAndFolders,								// 文件和文件夹混合
		MoreThanOneFolder,	
		MixFilesInNonMixCase,
		FileToBeConverted,
		//Playlist
		PlaylistLimitNumberReached,								// 达到上限数
        /// <summary>
        /// This playlist group mirrors PlaylistOpeError by name only. For example,
        /// PlaylistLimitNumberReached is 26 here but 1 there, and Succeed is 1 here but 0 there.
        /// Converting between the two enums must therefore go by name, not by casting the numeric
        /// value.
        /// </summary>
        PlaylistContentsNumberLimitReached,						// 达到上限数的Content数
        PlaylistContentsNumberLimitExceeded,					// 达到上限数后，又向Playlist增加Content
        PlaylistChapterNumberLimitReached,						// 向Playlist增加的Content数达到上限数的Chapter数
		PlaylistChapterNumberLimitExceeded,						// 达到上限数后，又向Playlist增加Contents，造成Chapter数也需要增加
		//Info
		NoFileName,
		NoThumbnail,
		NoState,
		NoFileType,
		NoMakerName,
		NoModelName,
		NoTakentime,
		NoUpdatetime,
		NoPath,
		NoDuration,
		NoVideocodec,
		NoAudiocodec,
		OnimushaImporterPlaylistName,
        // Event Clustering
        EvcCycleEvcFailed,
        EvcLimitEvcUsed,
        EvcPlaylistLimitNumberReached,
        EvcSubEventDoNothing,
        VmpFileAdd,
};
}
