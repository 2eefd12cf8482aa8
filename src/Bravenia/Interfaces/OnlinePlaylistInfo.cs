using System.Collections;

namespace Bravenia.Interfaces
{
    /// <summary>
    /// One online album to be put into a playlist of its own.
    /// </summary>
    public class OnlinePlaylistInfo
    {
        private string m_albumName;
        private object m_playlistDataInstance;
        private ArrayList m_onlineAlbumContentsList;

        public string AlbumName
        {
            get { return m_albumName; }
            set { m_albumName = value; }
        }

        /// <summary>
        /// The playlist made for the album; set by the editor.
        /// </summary>
        public object PlaylistDataInstance
        {
            get { return m_playlistDataInstance; }
            set { m_playlistDataInstance = value; }
        }

        /// <summary>
        /// Local paths of the downloaded files. The editor replaces each path by the file's
        /// property once it has read it.
        /// </summary>
        public ArrayList OnlineAlbumContentsList
        {
            get { return m_onlineAlbumContentsList; }
            set { m_onlineAlbumContentsList = value; }
        }
    }
}
