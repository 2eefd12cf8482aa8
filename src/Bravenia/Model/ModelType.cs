using System;
namespace Bravenia.Model
{
    /// <summary>
    /// UI lasted operation type
    /// </summary>
    public enum UiLastedType
    {
        /// <summary>
        /// Mix resource tray adding
        /// </summary>
        MixResourceTrayAdd,
        
        /// <summary>
        /// Movie resource tray adding.
        /// </summary>
        MovieResourceTrayAdd,
        /// <summary>
        /// Mix playlist adding
        /// </summary>
        MixPlaylistAdd,
        
        /// <summary>
        /// Movie playlist adding.
        /// </summary>
        MoviePlaylistAdd,
        /// <summary>
        /// Note add at thumbnail model
        /// </summary>
        ThumbnailNoteAdd,
        /// <summary>
        /// Note add at detail model
        /// </summary>
        DetailNoteAdd,
        /// <summary>
        /// Playlist from mix resource tray to mix playlist dragging
        /// </summary>
        MixTraytoPlaylist,
        /// <summary>
        /// Playlist from mix resource tray to mix playlist copy pasting
        /// </summary>
        MixTraytoPlaylistCopy,
        /// <summary>
        /// Playlist from mix resource tray to movie playlist dragging
        /// </summary>
        MixTrayMoviePlaylist,
        /// <summary>
        /// Playlist from mix resource tray to movie playlist copy pasting
        /// </summary>
        MixTrayMoviePlaylistCopy,
        /// <summary>
        /// Playlist from movie resource tray to movie playlist dragging
        /// </summary>
        MovieTraytoPlaylist,
        /// <summary>
        /// Playlist from movie resource tray to movie playlist copy pasting
        /// </summary>
        MovieTraytoPlaylistCopy,
        /// <summary>
        /// Playlist from movie resource tray to mix playlist dragging
        /// </summary>
        MovieTrayMixPlaylist,
        /// <summary>
        /// Playlist from movie resource tray to mix playlist dragging
        /// </summary>
        MovieTrayMixPlaylistCopy,
        /// <summary>
        /// Playlist from mix playlist to mix resource tray or movie resource tray dragging
        /// </summary>
        CutPlaylistDrag,
        /// <summary>
        /// Playlist from mix playlist to mix resource tray or movie resource tray copy pasting
        /// </summary>
        CutPlaylistCopy,
        /// <summary>
        /// Item swap on same mix playlist or same movie playlist of definition order dragging
        /// </summary>
        Drag,
        /// <summary>
        /// Item swap on same mix playlist or same movie playlist of definition order dragging
        /// </summary>
        Copy,
        /// <summary>
        /// Item swap or insert between mix/movie playlists of definition order dragging
        /// </summary>
        GterotoGtero,
        /// <summary>
        /// Item swap or insert between mix/movie playlists of definition order copy pasting
        /// </summary>
        GtereoCopy,
        /// <summary>
        /// Item swap or insert between mix playlist and movie playlist of definition order dragging
        /// </summary>
        OnGteroToMovie,
        /// <summary>
        /// Item swap or insert between mix playlist and movie playlist of definition order copy pasting
        /// </summary>
        OnGteroToMovieCopy,                                
        /// <summary>
        /// Item swap or insert between movie playlist and mix playlist of definition order dragging
        /// </summary>
        OnMovieToGtero,
        /// <summary>
        /// Item swap or insert between movie playlist and mix playlist of definition order copy pasting
        /// </summary>
        OnMovieToGteroCopy,
        /// <summary>
        /// Item swap on movie playlist of definition order dragging
        /// </summary>
        OnMovie,
        /// <summary>
        /// Item swap on movie playlist of definition order copy pasting
        /// </summary>
        OnMovieCopy,
        /// <summary>
        /// Left playlist flip one left dragging
        /// </summary>
        LeftMovetoLeft,
        /// <summary>
        /// Left playlist flip one left copy pasting
        /// </summary>
        LeftMovetoLeftCopy,



        /// <summary>
        /// Right playlist flip one left 
        /// </summary>
        RightMovetoLeft,
        /// <summary>
        /// Right playlist flip one left copy pasting
        /// </summary>
        RightMovetoLeftCopy,
        /// <summary>
        /// Left playlist flip one right dragging
        /// </summary>
        LeftMovetoRight,
        /// <summary>
        /// Left playlist flip one right copy pasting
        /// </summary>
        LeftMovetoRightCopy,
        /// <summary>
        /// Right playlist flip one right dragging
        /// </summary>
        RightMovetoRight,
        /// <summary>
        /// Right playlist flip one right copy pasting
        /// </summary>
        RightMovetoRightCopy,
        /// <summary>
        /// Insert mix playlist at index '1' of definition order dragging
        /// </summary>
        GteroMenuInsert,
        /// <summary>
        /// Insert mix playlist at index '1' of definition order copy pasting
        /// </summary>
        GteroMenuInsertCopy,
        /// <summary>
        /// Insert movie playlist at index '1' of definition order dragging
        /// </summary>
        MovieMenuInsert,
        /// <summary>
        /// Insert movie playlist at index '1' of definition order copy pasting
        /// </summary>
        MovieMenuInsertCopy,

   

   

             
       
        /// <summary>
        /// Discchange panel delete item
        /// </summary>
        DiscChangePanelDelete,
        /// <summary>
        /// Flip two left
        /// </summary>
        AllUpLeft,
        /// <summary>
        /// Flip two right
        /// </summary>
        AllDownRight,
        /// <summary>
        /// Resource tray auto sort
        /// </summary>
        ResouceTrayAutoSort,
        /// <summary>
        /// Rename dvdvideo or hdmv playlist
        /// </summary>
        RenameGtero,
        /// <summary>
        /// Rename bdj playlist
        /// </summary>
        RenameMovie,
        /// <summary>
        /// Ntroduce menu movement
        /// </summary>
        IntroduceMenuMovement,
        /// <summary>
        /// Playlist movement from mix/movie playlist to local tray
        /// </summary>
        GERO_MOVIE_RESOURCETRAY,
        /// <summary>
        /// Playlist copy from mix resource tray to movie playlist
        /// </summary>
        MixTrayMovePlaylistCopy,
        /// <summary>
        /// Playlist cut from mix resource tray to movie playlist
        /// </summary>
        MixTrayMovePlaylistMove,
        /// <summary>
        /// Playlist copy from movie resource tray to mix playlist
        /// </summary>
        MovieTrayMixPlaylistCopy1,
        /// <summary>
        /// Playlist cut from movie resource tray to mix playlist
        /// </summary>
        MovieTrayMixPlaylistMove,
        /// <summary>
        /// Playlist copy from resource tray to movie playlist
        /// </summary>
        MixMovieCopy,
        /// <summary>
        /// Playlist cut from resource tray to movie playlist
        /// </summary>
        MixMovieMove,
        /// <summary>
        /// Playlist copy from resource tray to mix playlist
        /// </summary>
        MovieMixCopy,
        /// <summary>
        /// Playlist cut from resource tray to mix playlist
        /// </summary>
        MovieMixMove,
        /// <summary>
        /// playlist and resource tray item auto sort
        /// </summary>
        AutoSort
    }

   
   

    #region contents model related type
    /// <summary>
    /// Disk change error
    /// </summary>
    public enum DiscChangeError
    {
        /// <summary>
        /// Contents number overflow
        /// </summary>
        ContentsNumberOverflow = 1,
        /// <summary>
        /// Playlist number overflow
        /// </summary>
        PlaylistNumberOverflow = 2,
        /// <summary>
        /// Succeed
        /// </summary>
        Succeed = 0
    }

    /// <summary>
    /// Disc change operation type
    /// </summary>
    public enum DiscChangeOpeType
    {
        /// <summary>
        /// Merge into existing playlists
        /// </summary>
        Merge = 0,
        /// <summary>
        /// Create new playlist
        /// </summary>
        CreateNewPlaylist = 1
    }

    /// <summary>
    /// Playlist note add type
    /// </summary>
    public enum CreatePlaylistType
    {
        /// <summary>
        /// Through pmb album or event
        /// </summary>
        PMB = 1,
        /// <summary>
        /// Through explorer
        /// </summary>
        Explorer = 2,
        /// <summary>
        /// Playlist created by event clustering; this is the zero value, so it is also the default.
        /// </summary>
        EventCluster = 0
    }

    /// <summary>
    /// File type
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Video file
        /// </summary>
        movie,
        /// <summary>
        /// Picture file
        /// </summary>
        picture,
        /// <summary>
        /// Mix content file add video and picture
        /// </summary>
        mix,
        /// <summary>
        /// Online album entries; the Picasa and MsnLive values set that album's service apart.
        /// </summary>
        onlineAlbum,
        onlineAlbum_Picasa,
        onlineAlbum_MsnLive,
        /// <summary>
        /// Value used when the file type is not known.
        /// </summary>
        UnKnown
    }
       /// <summary>
    /// Disc type
    /// </summary>
    public enum DiscType
    {
        /// <summary>
        /// Bdj disc,not include onlinealbum
        /// </summary>
        BD_J,
        /// <summary>
        /// Hdmv format
        /// </summary>
        HDMV, 
        /// <summary>
        /// DVDVideo format
        /// </summary>
        DVDVideo, 
   
        /// <summary>
        /// Onlinealbum Workflow use
        /// </summary>
        BD_J_OnlineAlbum,   
        /// <summary>
        /// Unknown
        /// </summary>
        UnKnown,
        music
    }

    /// <summary>
    /// Playlist state enum
    /// </summary>
    public enum FileState
    {
        /// <summary>
        /// Content properties changed
        /// </summary>
        changed = 1,
        /// <summary>
        /// Content original properties
        /// </summary>
        original = 0
    }

    /// <summary>
    /// System display model enum
    /// </summary>
    public enum DisplayModel
    { 
        /// <summary>
        /// Detail model
        /// </summary>
        DetailModel,
        /// <summary>
        /// Thumbnail model
        /// </summary>
        ThumbnailModel,
        /// <summary>
        /// Waiting state next to the detail and thumbnail display models.
        /// </summary>
        WaitingMode
    }

    /// <summary>
    /// Error callback type
    /// </summary>
    public enum FailedType
    {
        /// <summary>
        /// Can't access file
        /// </summary>
        CantAccess,
        /// <summary>
        /// File lost
        /// </summary>
        FileLost,
        /// <summary>
        /// Failed to get property
        /// </summary>
        FailedToGetProperty
    }

    /// <summary>
    /// Cut open error
    /// </summary>
    public enum CutOpeError
    { 
        /// <summary>
        /// Failure reasons for a cut operation; the two success values, SucceedWithDlg and Succeed,
        /// come last.
        /// </summary>
        MiniDVEnthsuiastError,
        OverSimutaneouslyCopy,
        TranscodingNotSupport,
        OverMaxCutTime,
        SetInOutError,
        OverLimitLength,
        ProcessFailed,
        /// <summary>
        /// Succeeded, but a dialog must still be shown.
        /// </summary>
        SucceedWithDlg,
        Succeed,
        SourceFileChapterNumberLimitExceeded,
        SourceTrayTotalChapterNumberLimitExceeded,
        SourceTrayChapterNumberLimitExceeded,
        PlaylistChapterNumberLimitExceeded

    }

    /// <summary>
    /// Playlist add operation cancel type
    /// </summary>
    public enum CancleOperation
    {
        /// <summary>
        /// Reasons an add operation stops, passed to CancelAddingFileOperation.
        /// </summary>
        Closing,
        CancelTotally,
        StorageChange,
        Cancel,
        ClearAllAddedFiles,
        KeepAllAddedFiles,
        Suspend,
        Resume
    }

    /// <summary>
    /// Define event clustering error type
    /// </summary>
    public enum EvcOpeError
    {
        /// <summary>
        /// Values are explicit, so their numbers stay fixed whatever order they are listed in.
        /// </summary>
        PlaylistInAddModel = 5,
        CycleEvcFailed = 4,
        LimitEvcUsed = 3,
        PlaylistLimitNumberReached = 1,
        SubEventDoNothing = 2,
        Failed = 6,
        Succeed = 0
    }

    /// <summary>
    /// Enum type for event clustering
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Event levels from main event (0) to limit event (2).
        /// </summary>
        LimitEvent = 2,
        SubEvent = 1,
        MainEvent = 0,
    }

    /// <summary>
    /// Online album load type
    /// </summary>
    public enum AlbumLoadType
    {
        /// <summary>
        /// Where an online album is loaded from.
        /// </summary>
        AlbumLoadNormal = 0,
        AlbumLoadFromProject = 1,
        AlbumLoadFromDisc = 2
    }

    /// <summary>
    /// Online service completed state
    /// </summary>
    public enum CompletedState
    {
        /// <summary>
        /// Steps of online service completion reported with OnCompleted, from authorized through
        /// content thumbnails.
        /// </summary>
        CompletedUnknown = 0,
        CompletedAuthorized = 1,
        CompletedAlbumInfo = 2,
        CompletedAlbumAllInfo = 3,
        CompletedAlbumCover = 4,
        CompletedAlbumAllCover = 5,
        CompletedContentInfo = 6,
        CompletedContentAllInfo = 7,
        CompletedContentThumbnail = 8,
        CompletedContentAllThumbnails = 9
    }


    #endregion
   

}
