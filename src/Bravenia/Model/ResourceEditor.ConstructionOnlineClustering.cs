using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Threading;
using Bravenia.Interfaces;

namespace Bravenia.Model
{
    public partial class ResourceEditor
    {
        /// <summary>
        /// Constructor. The editor is joined with its playlist managers by AddIPlaylistDataManager.
        /// </summary>
        public ResourceEditor()
        {
            m_data = new ObservableCollection<MediaFileProperty>();
            m_dataManager = new Collection<IPlaylistDataManager>();
            m_icons = new ArrayList();
            m_manager = MediaFileManager.GetInstance();
            m_toBeConvertedFiles = new ArrayList();
            m_clusterPlaylists = new Collection<PlaylistData>();
            m_addInfo = new Collection<MediaFileAddInfo>();
            m_progressInfo = new Collection<ProgressInfo>();
            m_sourceError = new Collection<ErrorInfo>();
            m_curFoldersConvertedFilesNum = new Collection<int>();
            m_thumbnail = new Collection<MediaFileProperty>();
            m_curCommonFiles = new ArrayList();
            m_curDataset = new ArrayList();
            m_midFileNum = new ArrayList();
            m_overflowData = new ArrayList();
            m_curThreads = new Collection<Thread>();
            m_convertedFilesThreads = new Collection<Thread>();
            m_errorMutiAddSource = new Collection<ErrorInfo>();
            m_mutiErrorEventCluster = new Collection<ErrorInfo>();

            // Both start signalled: the workers pass the suspend checks until a suspend resets
            // the first, and the first worker may run its batch read at once.
            m_manualEvent = new ManualResetEvent(true);
            m_batchEvent = new ManualResetEvent(true);

            // AddMediaSource waits on it in multi-thread mode until AddMediaFileToPlaylist sets it.
            m_PmbEvent = new AutoResetEvent(false);

            // The workers hand their results to the thread that creates the editor.
            m_dispatcher = Dispatcher.CurrentDispatcher;

            // ProjectFlagSettingChanged refreshes the contents only when this flag changes.
            m_isUsePointFrame = m_manager.GetStartFrameSettingFlag();
        }

        /// <summary>
        /// Add one downloaded online file to the album's playlist
        /// </summary>
        /// <param name="playlist">Playlist of the album</param>
        /// <param name="prop">Downloaded file</param>
        /// <returns>True if the adding has started</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AddOnlineContentsOneByOne(PlaylistData playlist, OnlineFileProperty prop)
        {
            if (playlist == null || prop == null)
            {
                return false;
            }

            // The file goes the way of AddOnlineContents, as an album of one file that already
            // has its playlist.
            OnlinePlaylistInfo info = new OnlinePlaylistInfo();
            info.AlbumName = playlist.Name;
            info.PlaylistDataInstance = playlist;
            info.OnlineAlbumContentsList = new ArrayList();
            info.OnlineAlbumContentsList.Add(prop.LocalFilePath);

            ArrayList contents = new ArrayList();
            contents.Add(info);

            // Only this thread is started, so threads still running from an earlier call are not
            // started again; it is kept in m_curThreads so that cancelling aborts it.
            Thread th = new Thread(new ParameterizedThreadStart(this.HandleOnlinePlaylist));
            this.m_curThreads.Add(th);
            th.Start(contents);

            return true;
        }

        /// <summary>
        /// Event clustering: group the media into playlists by event and hand them to the playlist
        /// managers
        /// </summary>
        /// <param name="media">Media to be grouped</param>
        /// <param name="type">Type of the playlists</param>
        /// <param name="capacity">Number of playlists that can be made</param>
        /// <returns>Succeed, or the event clustering error</returns>
        private unsafe SourceAddError doCluster(Collection<MediaFileProperty> media, FileType type, int capacity)
        {
            if (capacity <= 0)
            {
                return SourceAddError.EvcPlaylistLimitNumberReached;
            }

            _ClemaContent[] contents = new _ClemaContent[media.Count];

            for (int i = 0; i < media.Count; i++)
            {
                DateTime time;

                // A file without a readable taken time is placed by its update time.
                if (!DateTime.TryParse(media[i].TakenTime, out time))
                {
                    DateTime.TryParse(media[i].UpdateTime, out time);
                }

                contents[i].id = media[i].ID;
                contents[i].time = time.Ticks;
            }

            _ClemaCluster* root = null;
            int result;

            fixed (_ClemaContent* p = contents)
            {
                result = Clema.ClemaEventCluster(p, contents.Length, capacity, &root);
            }

            if (result < 0 || root == null)
            {
                return SourceAddError.EvcCycleEvcFailed;
            }

            bool isLimitModel = (Clema.ClemaLimited == result);

            try
            {
                // A playlist whose media make one event is left as it is.
                if (m_evcPlaylist != null && root->next == null)
                {
                    return SourceAddError.EvcSubEventDoNothing;
                }

                this.m_clusterPlaylists.Clear();

                int eventIndex = 0;
                int subEventIndex = 0;

                // Each event of the chain becomes a playlist, filled with the tray files of its
                // leaves.
                for (_ClemaCluster* cluster = root; cluster != null; cluster = (_ClemaCluster*)cluster->next)
                {
                    getClusterData(cluster, type, ref eventIndex, null, ref subEventIndex, 0, isLimitModel);
                }
            }
            finally
            {
                Clema.ClemaFree(root);
            }

            // The managers replace the clustered playlist, or all playlists of the type, with the
            // new ones; their errors stay in m_sourceError for EventClustering.
            this.SetPlaylistData(this.m_clusterPlaylists);

            foreach (ErrorInfo info in this.m_sourceError)
            {
                if (info.Error == SourceAddError.PlaylistLimitNumberReached)
                {
                    return SourceAddError.EvcPlaylistLimitNumberReached;
                }
            }

            return isLimitModel ? SourceAddError.EvcLimitEvcUsed : SourceAddError.Succeed;
        }
    }
}
