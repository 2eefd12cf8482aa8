using System.Collections.Generic;

namespace Bravenia.Model
{
    /// <summary>
    /// Builds the resource editor for a disc type: a ResourceEditor joined with one
    /// PlaylistDataManager for each file type that the disc holds, each with its playlist rule.
    /// </summary>
    public class PlaylistBuilder
    {
        private static PlaylistBuilder m_instance = null;

        /// <summary>
        /// One editor per disc type, made the first time that type is asked for.
        /// </summary>
        private Dictionary<DiscType, IResourceEditor> m_editors;

        private PlaylistBuilder()
        {
            m_editors = new Dictionary<DiscType, IResourceEditor>();
        }

        public static PlaylistBuilder GetInstance()
        {
            if (null == m_instance)
            {
                m_instance = new PlaylistBuilder();
            }

            return m_instance;
        }

        /// <summary>
        /// Get the editor for a disc type
        /// </summary>
        /// <param name="type">Disc type</param>
        /// <returns>The editor, or null for a disc type that has no playlist rule</returns>
        public IResourceEditor GetIResourceEditor(DiscType type)
        {
            IResourceEditor editor;

            if (m_editors.TryGetValue(type, out editor))
            {
                return editor;
            }

            PlaylistDataManager[] managers;
            FileType editorType;

            // Several editor methods stop at the first manager that answers, so the order counts:
            // movie before picture, as GetResourceData reads them, and the online album manager,
            // which answers for any file type, last.
            switch (type)
            {
                case DiscType.BD_J:
                    managers = new PlaylistDataManager[] { CreateManager(FileType.mix, new MixPlaylistRule(), type) };
                    editorType = FileType.mix;
                    break;

                case DiscType.BD_J_OnlineAlbum:
                    managers = new PlaylistDataManager[] { CreateManager(FileType.mix, new MixPlaylistRule(), type),
                        CreateManager(FileType.onlineAlbum, new MixPlaylistRule(), type) };
                    editorType = FileType.mix;
                    break;

                case DiscType.HDMV:
                case DiscType.DVDVideo:
                    managers = new PlaylistDataManager[] { CreateManager(FileType.movie, new VideoPlaylistRule(), type),
                        CreateManager(FileType.picture, new StillPlaylistRule(), type) };
                    editorType = FileType.movie;
                    break;

                default:
                    return null;
            }

            ResourceEditor resourceEditor = new ResourceEditor();

            foreach (PlaylistDataManager manager in managers)
            {
                resourceEditor.AddIPlaylistDataManager(manager);
            }

            resourceEditor.SetDiscType(type);
            resourceEditor.SetFileType(editorType);

            m_editors.Add(type, resourceEditor);

            return resourceEditor;
        }

        /// <summary>
        /// Create the playlist manager for one file type of the disc
        /// </summary>
        private PlaylistDataManager CreateManager(FileType fileType, IPlaylistRule rule, DiscType type)
        {
            PlaylistDataManager manager = new PlaylistDataManager();

            manager.SetFileType(fileType);
            manager.SetIPlaylistRule(rule);
            manager.SetDiscType(type);

            return manager;
        }
    }
}
