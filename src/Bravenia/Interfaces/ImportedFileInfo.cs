using System.Collections;
using Bravenia.Model;

namespace Bravenia.Interfaces
{
    /// <summary>
    /// One group of files handed in by the project importer. The first entry of an import list
    /// carries the group's GroupGuid; each later entry names a playlist and its files.
    /// </summary>
    public class ImportedFileInfo
    {
        private string m_groupGuid;
        private string m_playlistName;
        private ArrayList m_files;
        private FileType m_type;

        /// <summary>
        /// Guid of the imported group, in braces; the editor strips the first and last character.
        /// </summary>
        public string GroupGuid
        {
            get { return m_groupGuid; }
            set { m_groupGuid = value; }
        }

        public string PlaylistName
        {
            get { return m_playlistName; }
            set { m_playlistName = value; }
        }

        /// <summary>
        /// Full paths of the files of this playlist, as strings.
        /// </summary>
        public ArrayList Files
        {
            get { return m_files; }
            set { m_files = value; }
        }

        /// <summary>
        /// Type of the files of this playlist.
        /// </summary>
        public FileType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
    }
}
