using System;
using System.Collections.ObjectModel;

namespace Bravenia
{
    namespace Model
    {
        public partial class PlaylistDataManager
        {
            /// <summary>
            /// 新規プレイリストへの追加
            /// Puts queue[start..] into new playlists named from playlistName. A new playlist is
            /// begun whenever the last one is full by the rule, until the disc holds no more
            /// playlists.
            /// </summary>
            /// <param name="queue">対象リスト</param>
            /// <param name="start">最初に追加するファイルの位置</param>
            /// <param name="playlistName">プレイリスト名</param>
            /// <param name="isExistsConvertsFile">変換するファイルがあるかどうか</param>
            /// <returns>エラー情報</returns>
            private Collection<ErrorInfo> AddDataToNewPlaylist(Collection<MediaFileProperty> queue, int start,
                                                               string playlistName, bool isExistsConvertsFile)
            {
                Collection<ErrorInfo> ret = new Collection<ErrorInfo>();
                PlaylistData playlistData = null;

                // Online albums take files of any type and skip the chapter check, as in
                // AddMediaFile.
                bool isCheckRequired = (FileType.onlineAlbum != m_fileType);

                for (int i = start; i < queue.Count; i++) {
                    MediaFileProperty prop = queue[i];

                    // Files of another type are left to the manager of their type.
                    if (prop == null
                        || (isCheckRequired && FileType.mix != m_fileType
                            && prop.Type != m_fileType && prop.FType != MediaFileType.vms)) {
                        continue;
                    }

                    if (playlistData == null || !IsAddable(playlistData, prop, isCheckRequired)) {
                        // The files left over are dropped and reported when no playlist can be
                        // made.
                        if (m_rule.QuantifyPlaylist(m_playlistData.Count + 1, this.m_type) < 0) {
                            ErrorInfo errInfo = new ErrorInfo();
                            errInfo.Error = SourceAddError.PlaylistLimitNumberReached;
                            errInfo.RelateFiles.Add(m_rule.GetPlaylistNumberLimit());
                            errInfo.RelateFiles.Add(playlistName);
                            ret.Add(errInfo);
                            break;
                        }

                        this.nameIndex = 1;

                        playlistData = new PlaylistData();
                        playlistData.Name = GetPlaylistName(playlistName);
                        playlistData.OldName = playlistData.Name;
                        playlistData.Type = m_fileType;

                        int playlistID = m_playlistID;
                        m_playlistID += 1;
                        playlistData.PlaylistID = playlistID;

                        this.m_playlistData.Add(playlistData); //プレイリストに追加
                    }

                    playlistData.AddMediaFile(prop, isCheckRequired, true);
                }

                // The last new playlist is marked as the latest by SetLatestPlaylistFlag.
                if (playlistData != null) {
                    m_curPlaylist = playlistData;
                }

                return ret;
            }

            /// <summary>
            /// Whether one more file fits the playlist's contents and chapter limits
            /// </summary>
            private bool IsAddable(PlaylistData playlistData, MediaFileProperty prop, bool isCheckRequired)
            {
                if (m_rule.QuantifyPlaylistContent(playlistData.ContentsData.Count + 1) < 0) {
                    return false;
                }

                if (!isCheckRequired || FileType.picture == m_fileType) {
                    return true;
                }

                int iChapterNum = playlistData.CurChapterCount + prop.CutCount;

                // In mix playlists every picture counts as one chapter, as in AddMediaFile.
                if (FileType.mix == m_fileType) {
                    foreach (MediaFileProperty f in playlistData.ContentsData) {
                        if (FileType.picture == f.Type) {
                            ++iChapterNum;
                        }
                    }

                    if (FileType.picture == prop.Type) {
                        ++iChapterNum;
                    }
                }

                return m_rule.QuantifyPlaylistChapter(iChapterNum) >= 0;
            }
        }
    }
}
