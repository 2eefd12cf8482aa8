/*
 * Keeps the ordered, UI-bound list of playlists for one managed file type and disc type, and
 * enforces the limits that an IPlaylistRule reports when files are added, playlists are created or
 * merged, and data is reloaded. Files enter through AddMediaFile, AddConvertedFile or
 * AddMTreeMediaFile, which count contents and chapters, add what fits to the target playlist and
 * hand the rest to AddDataToNewPlaylist with the target's name, returning ErrorInfo lists that end
 * with Succeed on a clean add. A negative rule result is read throughout as the amount over the
 * limit. SetIPlaylistRule, SetFileType and SetDiscType are expected before other calls, since most
 * methods use m_rule and m_fileType without checks. Playlist IDs come from a static counter shared
 * by all instances, and names are made unique by GetPlaylistName.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using System.Collections.Generic;

namespace Bravenia
{
    namespace Model
    {
        /// <summary>
        /// プレイリス操作クラス
        /// </summary>
        public partial class PlaylistDataManager : IPlaylistDataManager
        {
            /// <summary>
            /// Fixed caps used only by AddMTreeMediaFile in place of the rule's content limit;
            /// pictures and movies are counted and capped separately.
            /// </summary>
            private const int MaxVideoNumMTray = 3000;
            private const int MaxPicNumMTray = 10000;
            /// <summary>
            /// Set through SetFromPMB and read by the next AddMediaFile into an existing playlist:
            /// only when this and m_repeat are both true does that call mark the playlist with
            /// SetFromPMB(true, true), after which both flags go back to false.
            /// </summary>
            private bool m_bPMB;
            private bool m_repeat;

            /// <summary>
            /// ctor
            /// </summary>
            public PlaylistDataManager()
            {
                // A new manager starts with an empty name prefix, no playlists, icons or add-info
                // registrations, and name and icon counters at their start values.
                m_playlistDefaultNamePrefix = "";
                m_playlistData = new ObservableCollection<PlaylistData>();
                this.nameIndex = 1;
                m_index = 0;
                m_icons = new Collection<PlaylistIconInfo>();
                m_addInfo = new Collection<MediaFileAddInfo>();
                m_playlistIndex = 1;
                // m_playlistID is static, so constructing any instance restarts the ID sequence at
                // IDBase (100) for every instance; IDs handed out afterwards are 100, 101 and so
                // on in creation order.
                m_playlistID = IDBase;
                m_playlistCache = new ArrayList();

                m_bPMB = false;
                m_repeat = false; // add 20080630 (当初TrueならRepeat)
            }

            /// <summary>
            /// メディアファイルリストの追加
            /// </summary>
            /// <param name="fileList">対象リスト</param>
            /// <param name="playlist">プレイリスト</param>
            /// <returns>エラー情報</returns>
            public virtual Collection<ErrorInfo> AddMediaFile(ArrayList fileList, Object playlist,
                                                                bool isExistsConvertsFile, bool isCopyModel)
            {
                // isPMB is a constant true, so the check further down simply tests whether m_bPMB
                // and m_repeat are both true.
                bool isPMB = true;
                PlaylistData playlistData;
                int iCanAddNum = 0;
                // Collects every error raised here plus those returned by AddDataToNewPlaylist; an
                // empty list means nothing matched or nothing was added.
                Collection<ErrorInfo> addError = new Collection<ErrorInfo>();
                int iAddNumber = fileList.Count;
                ErrorInfo errInfo;
                ErrorInfo retrunInfo;
                MediaFileProperty prop;

                // Files that must go to a freshly created playlist instead of the target are
                // gathered here and handed to AddDataToNewPlaylist in one call.
                Collection<MediaFileProperty> remainQueue = new Collection<MediaFileProperty>();

                // Kept on the instance; within this method the parameter itself decides whether
                // overflowing files are queued for a new playlist (move) or left out of this call
                // (copy).
                this.m_isCopyModel = isCopyModel;

                if (fileList != null && playlist != null) {

                    // The runtime type name picks the branch: a string target means a new playlist
                    // with that name, and any other object is treated as a PlaylistData below.
                    if (playlist.GetType().ToString().EndsWith("String")) {

                        // Asks whether one more playlist would fit; a negative answer means the
                        // playlist count limit is already reached and nothing is added.
                        iCanAddNum = m_rule.QuantifyPlaylist(m_playlistData.Count + 1, this.m_type);
                        
                        if (iCanAddNum < 0) {

                            // プレイリストの増加可能数チェック
                            if (fileList.Count > 0) {

                                // On non-music discs, a batch with no file of the managed type
                                // returns an empty list instead of the limit error.
                                if (m_type != DiscType.music) {

                                    bool hasSameTypeFile = false;

                                    foreach (MediaFileProperty prop2 in fileList) {
                                        if (prop2.Type == m_fileType) {
                                            hasSameTypeFile = true;
                                            break;
                                        }
                                    }

                                    if (false == hasSameTypeFile) {
                                        return addError;
                                    }
                                }


                                // The limit error carries the rule's playlist number limit and the
                                // requested name as its related values.
                                ErrorInfo add = new ErrorInfo();
                                add.Error = SourceAddError.PlaylistLimitNumberReached;
                                add.RelateFiles.Add(this.m_rule.GetPlaylistNumberLimit());
                                add.RelateFiles.Add(playlist.ToString());
                                MediaFileProperty file = (MediaFileProperty)fileList[0];
                                addError.Add(add);
                            }

                            return addError;
                        }

                        // Every file is queued regardless of its type, and AddDataToNewPlaylist
                        // receives them from index 0.
                        for (int k = 0; k < iAddNumber; k++) {
                            MediaFileProperty file = (MediaFileProperty)fileList[k];
                            remainQueue.Add(file);
                        }

                        addError = AddDataToNewPlaylist(remainQueue, 0, (String)playlist, isExistsConvertsFile);

                        return addError;
                    }
                    else {

                        // adset first item
                        if (fileList.Count > 0) {
                            // A first element that is a string or PlaylistData marks the
                            // converted-file layout, whose first element is a header naming or
                            // giving the target; AddConvertedFile handles that layout.
                            string sTypeName = fileList[0].GetType().ToString();
                            if (sTypeName.EndsWith("String")) {
                                return AddConvertedFile(fileList);
                            }
                            if (sTypeName.EndsWith("PlaylistData")) {
                                return AddConvertedFile(fileList);
                            }
                        }

                        // From here the target is an existing playlist; the cast throws
                        // InvalidCastException for any other object type.
                        playlistData = (PlaylistData)playlist;
                        int iAddFileNum = 0;

                        // A manager of the generic online album type accepts playlists of either
                        // concrete online album subtype even though their Type differs from
                        // m_fileType.
                        bool bIsOnlineAlbum = false;
                        if (FileType.onlineAlbum == this.m_fileType) {
                            if (FileType.onlineAlbum_Picasa == playlistData.Type
                                || FileType.onlineAlbum_MsnLive == playlistData.Type) {
                                bIsOnlineAlbum = true;
                            }
                        }


                        // A playlist of any other type gets nothing added and the method returns
                        // an empty list.
                        if (playlistData.Type == this.m_fileType || bIsOnlineAlbum) {

                            // Remembered so SetLatestPlaylistFlag can later mark this playlist as
                            // the new one.
                            m_curPlaylist = playlistData;

                            // チャプター数を確認する
                            if (playlistData.IsAddModel) {
                                // 追加モードのプレイリスト中のコンテンツ数をカウント
                                iCanAddNum = m_rule.QuantifyPlaylistContent(playlistData.ExistsContentsCount + (iAddNumber + playlistData.ContentsData.Count));
                            }
                            else {
                                // In the add-mode branch above the count also includes
                                // ExistsContentsCount; here it is current plus incoming contents,
                                // so 95 present and 10 incoming ask the rule about 105.
                                iCanAddNum = m_rule.QuantifyPlaylistContent(playlistData.ContentsData.Count + iAddNumber);
                            }

                            // True only in copy mode when the playlist is already exactly at the
                            // content limit; it becomes the fourth related value of the
                            // content-limit error.
                            bool isOverContentInRemainStack = false;
                            if (isCopyModel
                                && playlistData.ContentsData.Count == this.m_rule.GetPlaylistContentsNumberLimit()) {
                                isOverContentInRemainStack = true;
                            }

                            // iCanAddNum holds the overflow here: 10 incoming files with a result
                            // of -4 leave iAddNumber at 6, so files 0 to 5 are tried and files 6
                            // to 9 are queued in move mode or not added in copy mode.
                            if (iCanAddNum < 0) {
                                // 負の値は最大値オーバー

                                iAddNumber += iCanAddNum; // ここで実際に追加できる数までを示す

                                errInfo = new ErrorInfo();
                                errInfo.Error = SourceAddError.PlaylistContentsNumberLimitExceeded;
                                // Related values are the file type as int and the content limit,
                                // then either 1 and the full-target flag in copy mode, or two
                                // placeholder strings otherwise.
                                errInfo.RelateFiles.Add((int)m_fileType);
                                errInfo.RelateFiles.Add(this.m_rule.GetPlaylistContentsNumberLimit());

                                if (isCopyModel) {
                                    errInfo.RelateFiles.Add(1);
                                    errInfo.RelateFiles.Add(isOverContentInRemainStack);
                                }
                                else {
                                    errInfo.RelateFiles.Add(""); // Jaguarで廃止された
                                    errInfo.RelateFiles.Add(" "); //  Jaguarで廃止された

                                }

                                addError.Add(errInfo);

                                // Only move mode queues the excess for a new playlist; copy mode
                                // leaves it out of this call entirely.
                                if (!isCopyModel) {

                                    // iAddNumber goes negative when the playlist was already over
                                    // the limit by more than the incoming count; then nothing is
                                    // queued and the add loop below does not run at all.
                                    if (iAddNumber >= 0) {
                                        for (int j = iAddNumber; j < fileList.Count; j++) {
                                            prop = (MediaFileProperty)fileList[j];
                                            remainQueue.Add(prop);
                                        }
                                    }
                                }
                            }

                            // Online album managers skip the per-file chapter check, and this flag
                            // is also forwarded to PlaylistData.AddMediaFile.
                            bool bIsChapterCountCheckRequired;
                            if (FileType.onlineAlbum == m_fileType) {
                                bIsChapterCountCheckRequired = false;
                            }
                            else {
                                bIsChapterCountCheckRequired = true;
                            }

                            bool bIsOverChapterInRemainStack = false;
                            bool bIsChapterFull = false;
                            // Before the loop, a zero result for the current chapter total sets
                            // bIsChapterFull, which copy mode reports in the chapter-limit error;
                            // picture managers skip this pre-check.
                            if (FileType.picture != this.m_fileType) {
                                //  チャプター数オーバーチェックを行う。

                                if (FileType.mix == this.m_fileType) {
                                    // In a mix playlist each picture already present counts as one
                                    // chapter on top of CurChapterCount.
                                    int iCurPicNum = 0;
                                    foreach (MediaFileProperty f in playlistData.ContentsData) {
                                        if (FileType.picture == f.Type) {
                                            ++iCurPicNum;
                                        }
                                    }
                                    iCanAddNum = m_rule.QuantifyPlaylistChapter(iCurPicNum + playlistData.CurChapterCount);
                                    // Zero from QuantifyPlaylistChapter means the playlist is
                                    // exactly at its chapter limit before adding; this is reported
                                    // to copy mode as bIsChapterFull.
                                    if (iCanAddNum == 0) {
                                        bIsChapterFull = true;
                                    }
                                }
                                else {
                                    iCanAddNum = m_rule.QuantifyPlaylistChapter(playlistData.CurChapterCount);
                                    if (iCanAddNum == 0) {
                                        bIsChapterFull = true;
                                    }
                                }
                            }

                            // True only when both flags were set by SetFromPMB(true, true) since
                            // the last add, because isPMB is always true.
                            if (isPMB == m_bPMB && isPMB == m_repeat) // add 20080608
                            {
                                playlistData.SetFromPMB(true, true);
                                m_bPMB = false;
                                m_repeat = false;
                            }

                            // Each file is checked and added on its own; a file rejected for
                            // chapters does not end the loop, so a later file with fewer cuts can
                            // still fit.
                            for (int i = 0; i < iAddNumber; i++) {
                                prop = (MediaFileProperty)fileList[i];
                                // Null entries are skipped without an error.
                                if (prop == null) {
                                    continue;
                                }

                                if (bIsChapterCountCheckRequired) {
                                    // Mix total is the file's cuts, pictures already present,
                                    // current chapters, plus one if the file itself is a picture;
                                    // a movie with 3 cuts into a playlist with 2 pictures and 40
                                    // chapters asks about 45.
                                    if (FileType.mix == this.m_fileType) {
                                        int iPicAdd = 0;
                                        int iCurPicNum = 0;
                                        foreach (MediaFileProperty f in playlistData.ContentsData) {
                                            if (FileType.picture == f.Type) {
                                                ++iCurPicNum;
                                            }
                                        }
                                        if (FileType.picture == prop.Type) {
                                            iPicAdd = 1;
                                        }
                                        iCanAddNum = m_rule.QuantifyPlaylistChapter(prop.CutCount + iCurPicNum + playlistData.CurChapterCount + iPicAdd);
                                    }
                                    else {
                                        iCanAddNum = m_rule.QuantifyPlaylistChapter(playlistData.CurChapterCount + prop.CutCount);
                                    }

                                    // #0000651
                                    if (iCanAddNum < 0) {
                                        //  チャプター数オーバーチェックを行う。
                                        bIsOverChapterInRemainStack = true;

                                        // Copy mode drops a chapter-overflowing file from this
                                        // call; move mode queues it for a new playlist.
                                        if (isCopyModel) {
                                            continue; // forループの次の値を処理する
                                        }

                                        remainQueue.Add(prop);
                                        continue; // for ループの次の値を処理する
                                    }
                                }

                                // PlaylistData.AddMediaFile reports whether the file was taken,
                                // and only accepted files count toward the Succeed result.
                                if (playlistData.AddMediaFile(prop, bIsChapterCountCheckRequired, true)) {
                                    iAddFileNum += 1;
                                }

                            } // for ループの次の処理

                            // Cleared after every batch, so the marking set before the loop covers
                            // only this call.
                            playlistData.SetFromPMB(false, false);

                            // A single chapter-limit error is added however many files overflowed.
                            if (bIsOverChapterInRemainStack) {
                                retrunInfo = new ErrorInfo();
                                retrunInfo.Error = SourceAddError.PlaylistChapterNumberLimitExceeded;
                                // Related values are the chapter limit, the total file count, 1
                                // for copy or 0 for move, and in copy mode the chapter-full flag.
                                retrunInfo.RelateFiles.Add(this.m_rule.GetPlaylistChapterNumberLimit());

                                retrunInfo.RelateFiles.Add(fileList.Count); // 追加処理対象となったファイルの総数
                                retrunInfo.RelateFiles.Add(isCopyModel ? 1 : 0); // コピーか移行かのフラグ
                                if (isCopyModel) {
                                    retrunInfo.RelateFiles.Add(bIsChapterFull);
                                }

                                addError.Add(retrunInfo);
                            }

                            // iCanAddNum holds the latest rule result; online album managers never
                            // recompute it in the loop, so this tests the chapter result from
                            // before the loop, and a negative one returns without moving any
                            // queued files.
                            if (iCanAddNum < 0) {
                                if (m_fileType == FileType.onlineAlbum) {
                                    return addError;
                                }
                            }

                            // Queued files go to new playlists named after this one, and the
                            // method returns here without a Succeed entry even if some files were
                            // added.
                            if (remainQueue.Count > 0) {

                                foreach (ErrorInfo add in
                                    AddDataToNewPlaylist(remainQueue, 0, playlistData.Name, isExistsConvertsFile)) {

                                    addError.Add(add);

                                }

                                return addError;
                            }
                        }

                        // Succeed is added only when no error was collected and at least one file
                        // was accepted; a fully rejected batch returns an empty list.
                        if (addError.Count == 0 && iAddFileNum > 0) {
                            ErrorInfo erInfo = new ErrorInfo();
                            erInfo.Error = SourceAddError.Succeed;
                            addError.Add(erInfo); // 成功
                        }
                    }
                }

                return addError;
            }

            /// <summary>
            /// Stores both flags for the next AddMediaFile into an existing playlist, which
            /// consumes and resets them.
            /// </summary>
            public virtual void SetFromPMB(bool bFromPMB, bool bRepeat) // add 20080608
            {
                m_bPMB = bFromPMB;
                m_repeat = bRepeat; // add 20080630
            }

            /// <summary>
            /// メディアファイルリストの削除
            /// </summary>
            /// <param name="fileList">対象リスト</param>
            /// <returns>削除できたかどうか</returns>
            public virtual bool DeleteMediaFile(ArrayList fileList, PlaylistData playlistName)
            {
                // A null or empty list returns false; with a playlist its type must match
                // m_fileType or false is returned, and without one the files leave every playlist
                // and true is returned.
                if (fileList != null && fileList.Count != 0) {
                    if (playlistName != null) {
                        // 指定したPlaylistから再生ファイルを削除する。

                        if (m_fileType == playlistName.Type) {
                            int fileNum = fileList.Count;
                            for (int j = 0; j < fileNum; j++) {

                                MediaFileProperty prop = (MediaFileProperty)fileList[j];
                                playlistName.RemoveMediaFile(prop, false);

                            }

                            // サムネイル情報をクリアする

                            bool isDelIconChk = true;
                            // A file's icon for this playlist is removed only when no remaining
                            // content has the same FileFullPath, so a second entry of the same
                            // path keeps the icon.
                            for (int i = 0; i < fileNum; i++) {
                                isDelIconChk = true;

                                MediaFileProperty file = (MediaFileProperty)fileList[i];

                                foreach (MediaFileProperty playlist_file in playlistName.ContentsData) {
                                    if (string.Equals(playlist_file.FileFullPath, file.FileFullPath)) {
                                        isDelIconChk = false;
                                    }
                                }
                                if (isDelIconChk) {
                                    file.DeletePlaylistIcon(playlistName.Name);
                                }
                            }

                            return true;
                        }
                    }
                    else {
                        // Playlist情報を捜査して、Playlist中の再生ファイルを削除する。

                        int iMax = m_playlistData.Count;
                        int iMaxFileList = fileList.Count;
                        // Every given file is removed from every playlist; file icons are left
                        // untouched in this branch.
                        for (int j = 0; j < iMax; j++) {
                            for (int i = 0; i < iMaxFileList; i++) {
                                MediaFileProperty file = (MediaFileProperty)fileList[i];
                                m_playlistData[j].RemoveMediaFile(file, true);
                            }
                        }

                        return true;
                    }
                }
                return false; // 失敗
            }

            /// <summary>
            /// メディアファイルのソート
            /// </summary>
            /// <param name="playlistName">対象プレイリスト名</param>
            /// <param name="from">移動元シーケンス番号</param>
            /// <param name="to">移動先シーケンス番号</param>
            /// <returns>移動できたかどうか</returns>
            public virtual bool SortMediaFile(PlaylistData playlist, int from, int to)
            {
                // Null returns false, and a playlist of another type is left unchanged and also
                // returns false.
                if (playlist == null) {
                    return false;
                }

                bool isSorted = false;
                if (playlist.Type == this.m_fileType) {
                    // from and to are passed unchanged to PlaylistData.SortMediaFile as the
                    // positions to move from and to.
                    playlist.SortMediaFile(from, to);
                    isSorted = true;
                }
                return isSorted;
            }

            /// <summary>
            /// プレイリストの追加
            /// </summary>
            /// <param name="type">追加対象タイプ</param>
            /// <param name="playlistName">プレイリスト名未定義ならnull</param>
            /// <returns>作成したプレイリスト</returns>
            public virtual PlaylistData CreatePlaylist(FileType type, string playlistName, bool isAddModel, bool isEventClustering)
            {
                // Accepted when the type equals m_fileType, or when the manager handles the
                // generic online album type and the request is for either concrete online album
                // subtype; anything else returns null.
                if (m_fileType != type && (FileType.onlineAlbum != m_fileType
                        || (FileType.onlineAlbum_MsnLive != type
                        && FileType.onlineAlbum_Picasa != type))) {
                    return null;
                }

                PlaylistData playlistData = null;
                string createPlaylistName;


                // The event clustering path uses the given name as is, skips the count limit,
                // uniqueness and service type, and does not insert the playlist into
                // m_playlistData, but it still consumes a playlist ID.
                if (isEventClustering) {
                    // イベント・クラスタリングの処理だった場合

                    playlistData = new PlaylistData();
                    playlistData.Name = playlistName;
                    playlistData.OldName = playlistName;
                    playlistData.Type = type;
                    playlistData.IsAddModel = isAddModel;

                    int playlistID = m_playlistID;
                    m_playlistID += 1;
                    playlistData.PlaylistID = playlistID;

                    return playlistData;
                }

                // Normal creation needs room for one more playlist under the rule; otherwise
                // nothing is created and null is returned.
                if (m_rule.QuantifyPlaylist(m_playlistData.Count + 1, this.m_type) >= 0) {

                    // nameIndex restarts at 1 so any suffix for this name begins at _1.
                    this.nameIndex = 1;

                    if (type == FileType.onlineAlbum_Picasa || type == FileType.onlineAlbum_MsnLive) {
                        createPlaylistName = playlistName; // Onlineアルバムのプレイリストの場合、プレイリスト名はカメラサイトから受け取ったものを登録する.
                    }
                    else {

                        // Null or empty asks for a default name built from the prefix and the
                        // rule's index; a given name gets a numeric suffix only when another
                        // playlist already uses it.
                        if (playlistName == null) {
                            createPlaylistName = GetPlaylistName("");
                        }
                        else {
                            createPlaylistName = GetPlaylistName(playlistName);
                        }
                    }

                    playlistData = new PlaylistData();
                    playlistData.Name = createPlaylistName;
                    playlistData.OldName = createPlaylistName;
                    playlistData.Type = type;
                    playlistData.IsAddModel = isAddModel;

                    // Service type follows the requested type, and every non-online type gets
                    // Unknown.
                    if (type == FileType.onlineAlbum_Picasa) {
                        playlistData.ServiceType = OnlineAlbumServiceID.PicasaService;
                    }
                    else if (type == FileType.onlineAlbum_MsnLive) {
                        playlistData.ServiceType = OnlineAlbumServiceID.WindowsLive;
                    }
                    else {
                        playlistData.ServiceType = OnlineAlbumServiceID.Unknown;
                    }

                    // The ID is taken from the static counter, which then moves on by one for the
                    // next playlist of any instance.
                    int playlistID = m_playlistID;
                    m_playlistID += 1;
                    playlistData.PlaylistID = playlistID;

                    // Add-mode playlists go to the front of the list, all others to the end.
                    if (isAddModel) {
                        this.m_playlistData.Insert(0, playlistData); //プレイリストに追加
                    }
                    else {
                        this.m_playlistData.Add(playlistData); //プレイリストに追加
                    }
                }

                return playlistData;
            }

            /// <summary>
            /// プレイリストの削除
            /// </summary>
            /// <param name="playlistName">プレイリスト名</param>
            /// <returns>削除出来たかどうか</returns>
            public virtual bool DeletePlaylist(PlaylistData playlistName)
            {
                // Removes this playlist's icon from each of its files before dropping it, and
                // returns whether it was actually in the list.
                if (playlistName == null) {
                    return false;
                }

                foreach (MediaFileProperty prop in playlistName.ContentsData) {
                    prop.DeletePlaylistIcon(playlistName.Name);
                }

                return this.m_playlistData.Remove(playlistName);
            }

            /// <summary>
            /// プレイリストのリネーム
            /// </summary>
            /// <param name="oriPlaylistName">元のプレイリスト名</param>
            /// <param name="curPlaylistName">新しいプレイリスト名</param>
            /// <returns>プレイリスト名が既存なら 1、それ以外は 0</returns>
            public virtual int RenamePlaylist(
                PlaylistData oriPlaylistName, string curPlaylistName, bool isEventClustering)
            {
                // The event clustering path runs before the null and type checks: it makes the
                // requested name unique, renames each content's entry from OldName to the new
                // name, syncs OldName and always returns 1.
                if (isEventClustering) {
                    this.nameIndex = 1;
                    oriPlaylistName.Name = GetPlaylistName(curPlaylistName);

                    foreach (MediaFileProperty cont in oriPlaylistName.ContentsData) {
                        cont.RenamePlaylist(oriPlaylistName.OldName, oriPlaylistName.Name);
                    }

                    oriPlaylistName.OldName = oriPlaylistName.Name;

                    return 1;
                }

                // Null or a playlist of another type returns 0 and changes nothing.
                if (oriPlaylistName == null) {
                    return 0;
                }

                if (oriPlaylistName.Type != this.m_fileType) {
                    return 0;
                }

                // The new name is expected to be on the playlist already; IsExist counts playlists
                // with that name, and only a count of exactly 1 pushes the change from OldName
                // into the contents, while 2 or more is returned without updating them.
                int iResult = IsExist(oriPlaylistName.Name);

                if (iResult == 1) {
                    foreach (MediaFileProperty cont in oriPlaylistName.ContentsData) {
                        cont.RenamePlaylist(oriPlaylistName.OldName, oriPlaylistName.Name);
                    }
                    oriPlaylistName.OldName = oriPlaylistName.Name;
                }

                return iResult;
            }

            /// <summary>
            /// プレイリストのソート
            /// </summary>
            /// <param name="type">対象プレイリスト名</param>
            /// <param name="from">移動元シーケンス番号</param>
            /// <param name="to">移動先シーケンス番号</param>
            /// <returns>移動できたかどうか</returns>
            public virtual bool SortPlaylist(FileType type, int from, int to)
            {
                // from and to are indexes into m_playlistData; ObservableCollection.Move raises a
                // move notification for the bound UI and throws ArgumentOutOfRangeException for an
                // index outside the list.
                bool isSorted = false;
                if (type == this.m_fileType) {
                    m_playlistData.Move(from, to);
                    isSorted = true;
                }
                return isSorted;
            }

            /// <summary>
            /// UIのバインディングデータ
            /// </summary>
            /// <returns>バインディングデータ</returns>
            public virtual ObservableCollection<PlaylistData> GetUIBindingData(FileType type)
            {
                // Returns the live collection itself, so callers that bind to or change it see and
                // alter this manager's state; null when the type differs, except for a manager of
                // the generic online album type.
                if (m_fileType != type && m_fileType != FileType.onlineAlbum) {
                    return null;
                }

                return m_playlistData;
            }

            /// <summary>
            /// プレイリスト情報ルールをセットする
            /// </summary>
            /// <param name="rule">プレイリスト情報ルール</param>
            public virtual void SetIPlaylistRule(IPlaylistRule rule)
            {
                // A null rule is ignored and any previous rule stays in place; most methods call
                // m_rule without a check, so a rule must be set before use.
                if (rule != null) {
                    this.m_rule = rule;
                }
            }

            /// <summary>
            /// ディスクタイプのセット
            /// </summary>
            /// <param name="type">タイプ</param>
            public virtual void SetDiscType(DiscType type)
            {
                // Changing disc type also restarts the icon index and the rule's default name
                // index.
                m_type = type;
                m_index = 0;
                if (this.m_rule != null) {
                    this.m_rule.SetDefaultIndex();
                }

            }

            /// <summary>
            /// プレイリストデータを取得する
            /// </summary>
            /// <param name="playlistData">プレイリストデータ</param>
            /// <returns>プレイリストの数</returns>
            public virtual int GetPlaylistData(Collection<PlaylistData> playlistData)
            {
                // Appends references to the caller's collection without clearing it first; returns
                // 0 for null or when the manager handles the online album type.
                if (playlistData == null) {
                    return 0;
                }

                if (m_fileType == FileType.onlineAlbum) {
                    return 0; // オンラインアルバム、プレイリスト情報の取得を受け取らない
                }

                // 取得しておく

                int iCnt = m_playlistData.Count;
                for (int i = 0; i < iCnt; i++) {
                    playlistData.Add(m_playlistData[i]);
                }
                return iCnt;
            }

            /// <summary>
            /// プレイリストデータをセットする
            /// </summary>
            /// <param name="playlistData">プレイリストデータ</param>
            public virtual Collection<ErrorInfo> SetPlaylistData(Collection<PlaylistData> playlistData,
                                                                bool isEventClustering,
                                                                PlaylistData playlist,
                                                                DiscChangeOpeType opeType)
            {

                // playlistData は、更新対象のプレイリスト情報。

                ErrorInfo errInfo;
                Collection<ErrorInfo> ret = new Collection<ErrorInfo>();

                // Null or empty input returns an empty list and changes nothing.
                if (playlistData != null && playlistData.Count != 0) {
                    if (isEventClustering) {
                        // With event clustering, input whose first playlist has a different type
                        // is ignored.
                        if (playlistData[0].Type != m_fileType) {
                            return ret;
                        }
                        this.m_playlistIndex = 1;
                    }

                    // Held for the rest of this call and set back to false at the end of the
                    // normal path.
                    this.m_isEventClustering = isEventClustering;

                    // 引数 playlist は、inchargeのさいのPL

                    PlaylistData replacedPlaylist = null;

                    // A null playlist means all data is being reloaded; a non-null one replaces
                    // only the playlist with the same name.
                    if (playlist == null) {
                        // オープン時にreadPlaylistData()から呼ばれるとここを通る。

                        if (isEventClustering) {
                            // Add-mode playlists survive the reload: they are emptied of contents
                            // and put back, while all other playlists are dropped.
                            Collection<PlaylistData> addModPlayLists = new Collection<PlaylistData>();
                            foreach (PlaylistData pl in m_playlistData) {
                                if (pl.IsAddModel) {
                                    addModPlayLists.Add(pl);
                                }
                            }

                            // イベント処理の場合はアイコンを使い回しするのでここでクリアしておく。
                            foreach (PlaylistIconInfo icon in m_icons) {
                                // Every icon is freed because the reloaded playlists take icons
                                // again.
                                icon.IsUsed = false;
                            }

                            m_playlistData.Clear(); //プレイリストの保持情報をクリアして、新規にロードされる.

                            ArrayList files = new ArrayList();

                            foreach (PlaylistData addModPl in addModPlayLists) {

                               // The contents are copied first because DeleteMediaFile removes
                               // from addModPl.ContentsData while enumerating the list it
                               // receives; passing ContentsData itself would change the collection
                               // being enumerated.
                               files.Clear();
                               foreach(MediaFileProperty file in addModPl.ContentsData){
                                   files.Add(file);
                               }

                               DeleteMediaFile(files, addModPl);
                               m_playlistData.Add(addModPl);

                            }
                        }
                        else {
                            // CheckPlaylist also removes empty playlists from m_playlistData; the
                            // current list is cleared once, on the first incoming playlist holding
                            // a file of the managed type, or on any playlist when the type is mix.
                            bool isInitialPlaylistData = false;
                            foreach (PlaylistData pl in playlistData) {
                                if (CheckPlaylist(pl) || FileType.mix == this.m_fileType) {
                                    if (!isInitialPlaylistData) {
                                        // 保持している情報のクリア
                                        m_playlistData.Clear();
                                        isInitialPlaylistData = true;
                                    }
                                }
                            }

                            // When no incoming playlist qualifies, the current data is kept and a
                            // single Succeed result is returned.
                            if (!isInitialPlaylistData) {
                                // dataが無い時

                                errInfo = new ErrorInfo();
                                errInfo.Error = SourceAddError.Succeed;
                                ret.Add(errInfo);
                                return ret;
                            }
                        }
                    }
                    else {
                        // inchargeの時はここに来る
                        foreach (PlaylistData pl in m_playlistData) {
                            // 同一プレイリスト名があった場合、既存データを更新するために一度削除する.
                            if (pl.Name.Equals(playlist.Name)) {
                                // Only the first playlist with that name is replaced; when none
                                // matches, replacedPlaylist stays null and Remove finds nothing.
                                replacedPlaylist = pl;
                                break;
                            }
                        }
                        m_playlistData.Remove(replacedPlaylist);

                    }

                    // The rule's default index restarts before the playlists are rebuilt.
                    m_rule.SetDefaultIndex();

                    bool isCheckRequired = true;

                    foreach (PlaylistData pl in playlistData) {
                        // Add-mode playlists are appended directly, without type or limit checks.
                        if (pl.IsAddModel) {
                            m_playlistData.Add(pl);
                        }
                        else {

                            if (CheckPlaylist(pl) || FileType.mix == this.m_fileType) {

                                // Each qualifying playlist needs room for one more playlist under
                                // the rule; otherwise it falls through to the limit handling
                                // below.
                                if (m_rule.QuantifyPlaylist(m_playlistData.Count + 1, m_type) >= 0) {
                                    this.m_samePlaylistIcon = pl;
                                    PlaylistData samePlaylist = GetPlaylistDataInstance(pl.Name);
                                    // With no playlist of the same name, all contents go to a new
                                    // playlist from index 0.
                                    if (null == samePlaylist) {
                                        foreach (ErrorInfo info in AddDataToNewPlaylist(pl.ContentsData, 0, pl.Name, false)) {
                                            ret.Add(info);
                                        }
                                        continue;
                                    }

                                    // 新規の場合はすべて追加

                                    if (DiscChangeOpeType.CreateNewPlaylist == opeType) {

                                        // A CreateNewPlaylist operation also makes a new playlist
                                        // even when the name already exists.
                                        foreach (ErrorInfo info in AddDataToNewPlaylist(pl.ContentsData, 0, pl.Name, false)) {
                                            ret.Add(info);
                                        }
                                        continue;
                                    }

                                    // Otherwise contents merge into the same-named playlist up to
                                    // the content limit; 8 incoming with a result of -3 merge
                                    // files 0 to 4 and send files from index 5 on to a new
                                    // playlist.
                                    int iAddFileNum = pl.ContentsData.Count;
                                    int iCanAddNum = m_rule.QuantifyPlaylistContent(samePlaylist.ContentsData.Count + iAddFileNum);

                                    if (iCanAddNum < 0) {

                                        iAddFileNum = iCanAddNum + iAddFileNum;

                                        errInfo = new ErrorInfo();
                                        errInfo.RelateFiles.Add((int)m_fileType);
                                        errInfo.Error = SourceAddError.PlaylistContentsNumberLimitExceeded;
                                        errInfo.RelateFiles.Add(m_rule.GetPlaylistContentsNumberLimit());
                                        errInfo.RelateFiles.Add(samePlaylist.Name);
                                        errInfo.RelateFiles.Add(" ");
                                        ret.Add(errInfo);
                                    }

                                    for (int i = 0; i < iAddFileNum; i++) {
                                        MediaFileProperty prop = pl.ContentsData[i];
                                            // 異なるプレイリストのサムネイル情報をクリアしておく。
                                        prop.PlayListIcons.Clear();
                                        samePlaylist.AddMediaFile(prop, isCheckRequired, true);
                                    }

                                    // A merge that fit completely is done with this playlist.
                                    if (iCanAddNum >= 0) {
                                        continue;
                                    }

                                    // 最大値オーバー
                                    foreach (ErrorInfo info in AddDataToNewPlaylist(pl.ContentsData, iAddFileNum, pl.Name, false)) {
                                        ret.Add(info);
                                    }
                                    continue;
                                }

                                // With event clustering, a playlist rejected for the count limit
                                // has its files' icon lists cleared.
                                if (isEventClustering) {
                                    // 異なるプレイリストのサムネイル情報をクリアしておく。
                                    // プレイリスト数オーバーの場合は、クリアしなければならない。
                                    foreach (MediaFileProperty prop in pl.ContentsData) {
                                        prop.PlayListIcons.Clear();
                                    }
                                }

                                // An empty rejected playlist is dropped silently; a non-empty one
                                // yields PlaylistLimitNumberReached with the limit and its name.
                                if (pl.ContentsData.Count > 0) {
                                    // プレイリストのオーバーエラー
                                    errInfo = new ErrorInfo();
                                    errInfo.RelateFiles.Add(m_rule.GetPlaylistNumberLimit());
                                    errInfo.RelateFiles.Add(pl.Name);
                                    errInfo.Error = SourceAddError.PlaylistLimitNumberReached;
                                    ret.Add(errInfo);
                                }
                            }
                        }
                    }

                    // Cleared before returning so later calls run without the clustering state.
                    this.m_isEventClustering = false;

                    return ret;
                }

                return ret;
            }

            /// <summary>
            /// 管理しているプレイリスト情報を破棄する
            /// </summary>
            /// <returns></returns>
            public virtual bool ClearData()
            {
                // Drops every playlist and frees every icon, leaving file icon lists as they are;
                // always returns true.
                this.m_playlistData.Clear();
                this.m_rule.SetDefaultIndex();
                foreach (PlaylistIconInfo icon in this.m_icons) {
                    icon.IsUsed = false;
                }

                return true;
            }

            /// <summary>
            /// Playlist管理対象となるファイルタイプの指定
            /// </summary>
            /// <param name="type"></param>
            public virtual void SetFileType(FileType type)
            {
                // Most operations compare against this type, and calls naming another type are
                // ignored or return null, 0, -1 or false.
                m_fileType = type;
            }

            /// <summary>
            /// プレイリストの名称
            /// </summary>
            /// <param name="name"></param>
            public virtual bool SetDefaultPlaylistName(string name, FileType type)
            {
                // Null, empty or a type mismatch leaves the prefix unchanged and returns false.
                if (!String.IsNullOrEmpty(name) && type == m_fileType) {
                    m_playlistDefaultNamePrefix = name;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 追加モードのプレイリストのをキャンセル
            /// </summary>
            /// <returns>キャンセルした追加モードプレイリスト数</returns>
            public virtual int CancelAddModel()
            {
                // Add-mode playlists with contents and a non-online type become ordinary; empty
                // ones and online ones are collected for deletion, and playlists not in add mode
                // are untouched.
                Collection<PlaylistData> delCandidate = new Collection<PlaylistData>();
                foreach (PlaylistData item in m_playlistData) {
                    if (item.IsAddModel) {
                        if (item.ContentsData.Count != 0 && item.Type != FileType.onlineAlbum_MsnLive && item.Type != FileType.onlineAlbum_Picasa) {
                            item.IsAddModel = false;
                        }
                        else {
                            // 追加コンテンツの無いプレイリスト・オンラインアルバムは削除対象
                            delCandidate.Add(item);
                        }
                    }
                }

                // Computed before deleting: if every playlist is a candidate, the list is also
                // cleared after the deletions.
                bool isClear = false;
                if (m_playlistData.Count == delCandidate.Count) {
                    isClear = true;
                }

                foreach (PlaylistData item in delCandidate) {
                    if (item.Type == FileType.onlineAlbum_MsnLive || item.Type == FileType.onlineAlbum_Picasa) {
                        // Onlineアルバム・プレイリストを破棄する場合

                        ArrayList albumlist = new ArrayList();
                        // The online album's ID is passed to OnlineServiceProxy so its album list
                        // is updated before the playlist is deleted.
                        albumlist.Add(item.AlbumID);

                        OnlineServiceProxy.GetInstance().UpdateAlbumlistInProejct(albumlist);
                    }

                    // DeletePlaylist also removes this playlist's icon from each of its files.
                    DeletePlaylist(item);
                }

                if (isClear) {
                    this.m_playlistData.Clear();
                }

                // Returns the number of playlists deleted, not the number turned into ordinary
                // playlists.
                return delCandidate.Count;
            }

            /// <summary>
            /// グループデータ取得を行い、取得結果を返す
            /// </summary>
            /// <returns>グループデータ。取得対象でない場合は空のコレクション</returns>
            public virtual Collection<MediaFileProperty> GetGroupData(FileType type)
            {
                // Lists every file of every playlist in order, once per occurrence, so a file in
                // two playlists appears twice; an empty collection for a type mismatch.
                Collection<MediaFileProperty> ret = new Collection<MediaFileProperty>();

                if (type != m_fileType) {
                    // 兼用データでない場合は中断
                    return ret;
                }

                foreach (PlaylistData playlist in m_playlistData) {
                    foreach (MediaFileProperty file in playlist.ContentsData) {
                        ret.Add(file);
                    }
                }

                return ret;
            }

            /// <summary>
            /// グループデータ削除を行う
            /// </summary>
            /// <returns>削除したプレイリスト数</returns>
            public virtual int DeleteGroupData(FileType type)
            {
                // Clears all playlists without touching file icons and returns how many there
                // were; 0 for another type.
                int iDelNum = 0;

                if (type != m_fileType) {
                    // 兼用データでない場合は中断
                    return iDelNum;
                }

                iDelNum = m_playlistData.Count;
                m_playlistData.Clear();
                return iDelNum;
            }

            /// <summary>
            /// iconの登録を行う
            /// </summary>
            /// <param name="icons">iconパスのリスト</param>
            public virtual int SetPlaylistIcons(ArrayList icons)
            {
                // Null returns 0 and keeps the current icons; any other list replaces them all.
                if (icons == null) {
                    return 0;
                }

                m_icons.Clear();

                String packUriPrefix = "pack://application:,,,/ctdEditor;component/";
                int iMax = icons.Count;
                for (int i = 0; i < iMax; i++) {
                    PlaylistIconInfo icon;
                    String iconPath = (String)icons[i];

                    // Each "./" in the path becomes the pack URI prefix, turning a relative path
                    // into an application resource URI.
                    iconPath = iconPath.Replace("./", packUriPrefix);

                    BitmapImage iconImage = new BitmapImage();

                    // BeginInit and EndInit bracket the UriSource setting, as BitmapImage
                    // requires, and the image then loads from that URI.
                    iconImage.BeginInit();
                    iconImage.UriSource = new Uri(iconPath);
                    iconImage.EndInit();

                    icon = new PlaylistIconInfo();
                    icon.IsUsed = false;
                    icon.Icon = iconImage;
                    // Index records the position in the input list and Name keeps the resolved URI
                    // string.
                    icon.Index = i;
                    icon.Name = iconPath;

                    m_icons.Add(icon);
                }


                // When more than CommonIconCount icons are loaded, the icon at CommonIconCount and
                // the one after it start as used, so GetIcon hands out neither.
                if (m_icons.Count > CommonIconCount) {
                    m_icons[CommonIconCount].IsUsed = true;
                    m_icons[CommonIconCount + 1].IsUsed = true;
                }

                return iMax;
            }

            /// <summary>
            /// ビデオチャプター情報 件数更新
            /// </summary>
            /// <param name="mediaFileName"></param>
            public virtual ArrayList updateVideoChapterInfo(String mediaFileName)
            {
                // Each playlist first refreshes chapter data for the named media file, then its
                // chapter total is checked against the rule, with a mix playlist counting one
                // chapter per picture.
                int iCanAddNum;
                ArrayList retList = new ArrayList();

                foreach (PlaylistData playlist in m_playlistData) {

                    playlist.updateVideoChapterInfo(mediaFileName);
                    int iPicNum = -1;

                    if (FileType.mix == m_fileType) {
                        int iCurPicNum = 0;
                        foreach (MediaFileProperty f in playlist.ContentsData) {
                            if (FileType.picture == f.Type) {
                                ++iCurPicNum;
                            }
                        }
                        iCanAddNum = m_rule.QuantifyPlaylistChapter(playlist.CurChapterCount + iCurPicNum);
                    }
                    else {
                        iCanAddNum = m_rule.QuantifyPlaylistChapter(playlist.CurChapterCount);
                    }

                    // A negative result is reported as a positive excess, so -5 gives ExceedNum 5
                    // for that playlist; playlists within the limit add nothing to the list.
                    if (iCanAddNum < 0) {

                      iCanAddNum = -(iCanAddNum);

                      ChapterExceedInfo info = new ChapterExceedInfo();
                      info.ExceedNum = iCanAddNum;
                      info.PlaylistName = playlist.Name;
                      retList.Add(info);
                    }
                }
                return retList;
            }

            /// <summary>
            /// ファイルの追加情報クラスをセットする
            /// </summary>
            /// <param name="info">ファイルの追加情報クラス</param>
            /// <returns>設定数</returns>
            public virtual int SetFileAddInfoIf(MediaFileAddInfo info)
            {
                // Registers an add-info object and returns the new count; null adds nothing and
                // returns 0, and the same object can be registered twice.
                if (info == null) {
                    return 0;
                }

                m_addInfo.Add(info);
                return m_addInfo.Count;
            }

            /// <summary>
            /// ファイルの追加情報クラスを削除する
            /// </summary>
            /// <param name="info">ファイルの追加情報クラス</param>
            /// <returns>設定数</returns>
            public virtual int DelFileAddInfoIf(MediaFileAddInfo info)
            {
                // Removes one registration and returns the remaining count; an unregistered object
                // leaves the count unchanged.
                if (info == null) {
                    return 0;
                }

                m_addInfo.Remove(info);
                return m_addInfo.Count;
            }
            /// <summary>
            /// 作成できるプレイリスト数の取得。
            /// </summary>
            /// <param name="type"></param>
            /// <returns>プレイリストの作成可能数</returns>
            public virtual int GetPlaylistsCapacity(FileType type, bool isSpecifiedPlaylist)
            {
                // Returns 0 for another type; otherwise the rule's answer for Count - 1 playlists
                // when a playlist is specified, or for zero playlists, so with 5 playlists and a
                // specified one the rule is asked about 4.
                int iRet = 0;

                if (type != m_fileType) {
                    return iRet;
                }

                if (isSpecifiedPlaylist) {
                    iRet = this.m_rule.QuantifyPlaylist(this.m_playlistData.Count - 1, this.m_type);
                }
                else {
                    iRet = this.m_rule.QuantifyPlaylist(0, this.m_type);
                }

                return iRet;
            }

            /// <summary>
            /// 全プレイリスト、全コンテンツのダミーを削除する
            /// </summary>
            public virtual bool ClearDummy()
            {
                // Contents are copied into a separate list so entries with ID 0 can be removed
                // from ContentsData without changing the collection being enumerated.
                ObservableCollection<MediaFileProperty> list = new ObservableCollection<MediaFileProperty>();
                foreach (PlaylistData playlist in m_playlistData) {

                    list.Clear();

                    foreach (MediaFileProperty prop in playlist.ContentsData) {
                        list.Add(prop);
                    }

                    foreach (MediaFileProperty prop in list) {
                        if (prop.ID == 0) {
                            playlist.ContentsData.Remove(prop);
                        }
                    }
                }

                return true;
            }

            /// <summary>
            /// プレイリスト情報書き込みの事前計算を行う
            /// </summary>
            /// <param name="datas"></param>
            /// <returns></returns>
            public virtual int preSetPlaylistData(Collection<PlaylistData> datas, FileType ftype)
            {
                // Returns -1 when the type is neither the managed one nor mix.
                if (ftype != m_fileType && ftype != FileType.mix) {
                    return -1;
                }

                // Estimates how many playlists the given data needs when written, first by content
                // count and then by chapter count.
                int iWritePl = 0;
                int iContPerSet = m_rule.GetPlaylistContentsNumberLimit();



                int iChapPerSet;
                iChapPerSet = m_rule.GetPlaylistChapterNumberLimit();


                foreach (PlaylistData playlist in datas) {

                    // With 250 contents and a limit of 100 this gives 2 full playlists, and the
                    // remainder of 50 adds 1 more, so 3.
                    iWritePl += (playlist.ContentsData.Count / iContPerSet); // 全ファイル数 / プレイリストコンテンツ最大値
                    int iRemain;

                    iRemain = playlist.ContentsData.Count % iContPerSet;
                    if (iRemain > 0) {
                        iWritePl += 1;
                    }

                    // A chapter limit of zero or less skips the chapter part, leaving the
                    // content-based count.
                    if (iChapPerSet > 0) {
                        int iChpwrPl;
                        iChpwrPl = playlist.CurChapterCount / iChapPerSet;

                        iRemain = playlist.CurChapterCount % iChapPerSet;

                        // When chapters fill at least one playlist, those playlists are added on
                        // top of the content count minus one. For example, a content count of 1
                        // with 250 chapters and a limit of 100 gives 1 + 2 - 1 + 1 = 3, and with
                        // 150 chapters 1 + 1 - 1 + 1 = 2.
                        if (iChpwrPl > 0) {
                            iWritePl = (iChpwrPl + iWritePl) - 1;
                            // プレイリスト数 - 1
                            // 加算した数を、代入する前に引いておく

                            if (iRemain > 0) {
                                // 加算された領域があるので、1 を足しておく
                                iWritePl += 1;
                            }
                        }
                    }
                }

                return iWritePl;
            }

            /// <summary>
            /// Removes each given file from every playlist that contains it, using the collection's
            /// own equality rather than paths, and returns the number of files given whatever was
            /// removed.
            /// </summary>
            public virtual int DeleteSamepathFiles(System.Collections.ArrayList files)
            {
                ObservableCollection<MediaFileProperty> list = new ObservableCollection<MediaFileProperty>();
                foreach (PlaylistData playlist in m_playlistData) {

                    list.Clear();
                    foreach (MediaFileProperty prop in playlist.ContentsData) {
                        list.Add(prop);
                    }

                    foreach (MediaFileProperty prop in files) {
                        if (playlist.ContentsData.Contains(prop)) {
                            playlist.ContentsData.Remove(prop);
                        }
                    }
                }

                return files.Count;
            }

            /// <summary>
            /// Clears IsNew on every playlist and sets it only on the playlist last targeted by an
            /// add; m_curPlaylist is then cleared, so a second call leaves all playlists unmarked.
            /// </summary>
            public virtual bool SetLatestPlaylistFlag()
            {
                foreach (PlaylistData playlist in this.m_playlistData) {
                    playlist.IsNew = false;
                }
                if (m_curPlaylist != null) {
                    m_curPlaylist.IsNew = true;

                }

                m_curPlaylist = null;

                return true;
            }

            /// <summary>
            /// For each content that is a different object from an entry in fileList but has the
            /// same FileFullPath, copies TakenTime across; returns false if any time was copied and
            /// true if none was.
            /// </summary>
            public virtual bool UpdateMediaFileTakenTime(ArrayList fileList)
            {
                bool ret = true;
                foreach (PlaylistData playlist in m_playlistData) {

                    foreach (MediaFileProperty file in playlist.ContentsData) {
                        foreach (MediaFileProperty newFile in fileList) {
                            if (file != newFile) {
                                if (file.FileFullPath.Equals(newFile.FileFullPath)) {

                                    file.TakenTime = newFile.TakenTime;
                                    ret = false;
                                }
                            }
                        }
                    }

                }
                return ret;
            }

            /// <summary>
            /// Removes playlists with no contents, collecting them first because removing while
            /// enumerating m_playlistData would throw.
            /// </summary>
            public virtual void ClearEmptyPlaylist()
            {
                Collection<PlaylistData> dels = new Collection<PlaylistData>();
                foreach (PlaylistData playlist in m_playlistData) {
                    if (0 == playlist.ContentsData.Count) {
                        dels.Add(playlist);
                    }
                }

                foreach (PlaylistData playlist in dels) {
                    m_playlistData.Remove(playlist);
                }
            }

            /// <summary>
            /// Returns null for another type or when no more playlist fits; the count check applies
            /// even when the named playlist already exists.
            /// </summary>
            public virtual PlaylistData CreateSpecPlaylist(FileType type, string playlistName, int existsChapterNumber, int existsContentsNumber)
            {
                if (m_fileType != type) {
                    return null;
                }

                PlaylistData NewPlaylistData = null;

                if (m_rule.QuantifyPlaylist(m_playlistData.Count + 1, this.m_type) >= 0) {

                    // Taken before IsAddModel is set below, so the found playlist counts as add
                    // mode here only if it already was.
                    int lastAddModPos = this.GetLastAddModelPlaylistPos();

                    PlaylistData spPlaylistData = GetPlaylistDataInstance(playlistName);

                    if (spPlaylistData != null) {

                        spPlaylistData.IsAddModel = true;
                        // The content check adds existsContentsNumber to the playlist's current
                        // contents.
                        int iCanAddNum = m_rule.QuantifyPlaylistContent(spPlaylistData.ContentsData.Count + existsContentsNumber);

                        if (iCanAddNum < 0) {
                            Collection<MediaFileProperty> remainQueue = new Collection<MediaFileProperty>();

                            // The overflowing tail, starting at Count + iCanAddNum, is moved to
                            // a new playlist.
                            int i = spPlaylistData.ContentsData.Count + iCanAddNum;

                            // With 30 contents and a result of -5 the loop starts at 25, so items
                            // 25 to 29 are queued, given to a new playlist, then removed from this
                            // one.
                            while (i < spPlaylistData.ContentsData.Count) {                                

                                remainQueue.Add(spPlaylistData.ContentsData[i]);

                                i++;

                            }

                            // The queued tail goes to new playlists named after this one, and the
                            // loop below takes it out of this playlist.
                            AddDataToNewPlaylist(remainQueue, 0, spPlaylistData.Name, false);

                            foreach (MediaFileProperty prop in remainQueue) {
                                spPlaylistData.RemoveMediaFile(prop, false);
                            }

                        }

                        int index = this.m_playlistData.IndexOf(spPlaylistData);

                        // The target is the slot after the last add-mode playlist, counted once
                        // this playlist is taken out: its own slot when it is that last one.
                        m_playlistData.Move(index, (index <= lastAddModPos) ? lastAddModPos : lastAddModPos + 1);

                        return spPlaylistData;

                    }
                    else {
                        // This new playlist gets no ServiceType, unlike CreatePlaylist.
                        NewPlaylistData = new PlaylistData();
                        NewPlaylistData.Name = playlistName;
                        NewPlaylistData.OldName = playlistName;
                        NewPlaylistData.Type = type;
                        NewPlaylistData.IsAddModel = true;

                        int playlistID = m_playlistID;
                        m_playlistID += 1;
                        NewPlaylistData.PlaylistID = playlistID;

                        // With no add-mode playlist lastAddModPos is -1, so the new playlist is
                        // inserted at 0.
                        m_playlistData.Insert(lastAddModPos + 1, NewPlaylistData);
                    }
                }

                return NewPlaylistData;
            }

            /// <summary>
            /// Linear search returning the first playlist with that ID, or null when none has it.
            /// </summary>
            public virtual PlaylistData GetPlaylistById(int playlistId)
            {
                PlaylistData playlist = null;

                foreach (PlaylistData pl in this.m_playlistData) {
                    if (pl.PlaylistID.Equals(playlistId)) {
                        playlist = pl;
                        break;
                    }
                }

                return playlist;
            }

            /// <summary>
            /// プレイリスト数の取得
            /// </summary>
            /// <param name="type"></param>
            /// <returns></returns>
            public virtual int GetPlaylistCount(FileType type)
            {
                // -1 for another type, so the result differs from an empty list's 0.
                int playlistCount = -1;
                if (this.m_fileType == type) {
                    playlistCount = m_playlistData.Count;
                }

                return playlistCount;
            }

            /// <summary>
            /// IDで指定したプレイリストのリネーム
            /// </summary>
            /// <param name="playlistId"></param>
            /// <param name="newPlaylistName"></param>
            /// <param name="type"></param>
            /// <returns></returns>
            public virtual bool RenamePlaylistByID(int playlistId, string newPlaylistName, ref FileType type)
            {
                // Renames only when no playlist already uses the new name, updating each content's
                // entry from OldName before setting Name and OldName; an unknown ID or a taken
                // name returns false and leaves type as passed in.
                bool ret = false;

                PlaylistData Playlist = this.GetPlaylistById(playlistId);
                if (Playlist != null) {

                    if (0 == this.IsExist(newPlaylistName)) {

                        foreach (MediaFileProperty cont in Playlist.ContentsData) {
                            cont.RenamePlaylist(Playlist.OldName, newPlaylistName);
                        }

                        Playlist.Name = newPlaylistName;
                        Playlist.OldName = newPlaylistName;
                        type = Playlist.Type;

                        ret = true;
                    }
                }

                return ret;
            }

            /// <summary>
            /// MediaTreeからのプレイリスト作成。
            /// </summary>
            /// <param name="isAddModel"></param>
            /// <param name="isEventClustering"></param>
            /// <returns></returns>
            public virtual PlaylistData CreateMTreePlaylist(bool isAddModel, bool isEventClustering)
            {
                // Always uses this fixed name without making it unique, and type mix whatever the
                // managed type; there is no count limit check.
                PlaylistData playlistData = null;

                string createPlaylistName;
                createPlaylistName = "MTrayPlaylist";

                // The event clustering path neither inserts the playlist nor sets its service
                // type.
                if (isEventClustering) {
                    playlistData = new PlaylistData();
                    playlistData.Name = createPlaylistName;
                    playlistData.OldName = createPlaylistName;
                    playlistData.Type = FileType.mix; // M-Tray 系のプレイリストのタイプは、mix と固定
                    playlistData.IsAddModel = isAddModel;

                    int playlistID = m_playlistID;
                    m_playlistID += 1;
                    playlistData.PlaylistID = playlistID;

                    return playlistData;
                }

                playlistData = new PlaylistData();
                playlistData.Name = createPlaylistName;
                playlistData.OldName = createPlaylistName;
                playlistData.Type = FileType.mix; // M-Tray 系のプレイリストのタイプは、mix と固定
                playlistData.IsAddModel = isAddModel;
                playlistData.ServiceType = OnlineAlbumServiceID.Unknown;

                int newPlaylistID = m_playlistID;
                m_playlistID += 1;
                playlistData.PlaylistID = newPlaylistID;

                // Add-mode playlists go to the front, others to the end.
                if (isAddModel) {
                    this.m_playlistData.Insert(0, playlistData); //プレイリストに追加
                }
                else {
                    this.m_playlistData.Add(playlistData); //プレイリストに追加
                }

                return playlistData;
            }

            /// <summary>
            /// Adds to an existing playlist using fixed per-type caps instead of the rule, pictures
            /// first and then movies; isExistsConvertsFile is not read.
            /// </summary>
            public virtual Collection<ErrorInfo> AddMTreeMediaFile(ArrayList fileList, Object playlist,
                                                    bool isExistsConvertsFile, bool isCopyModel)
            {
                Collection<ErrorInfo> addError = new Collection<ErrorInfo>();
                ErrorInfo errInfo;
                int fileNum = fileList.Count;
                ArrayList picForAddQueue = new ArrayList();
                ArrayList movForAddQueue = new ArrayList();



                if (fileNum > 0) {
                    for (int j = 0; j < fileList.Count; j++) {
                        MediaFileProperty file = (MediaFileProperty)fileList[j];

                        // Only movies and pictures are queued; files of any other type are
                        // skipped.
                        if (FileType.movie == file.Type) {
                            movForAddQueue.Add(file);
                        }
                        else if (FileType.picture == file.Type) {
                            picForAddQueue.Add(file);
                        }
                    }
                }

                this.m_isCopyModel = isCopyModel;

                if (fileList != null && playlist != null) {
                    PlaylistData playlistData = (PlaylistData)playlist;

                    // A playlist of another type returns an empty list.
                    if (playlistData.Type == this.m_fileType) {

                        m_curPlaylist = playlistData;
                        bool isCheckRequired;

                        // Checks inside PlaylistData.AddMediaFile are on only when the managed
                        // type is neither mix nor the generic online album type.
                        if (FileType.mix != m_fileType
                            && FileType.onlineAlbum != m_fileType) {
                            isCheckRequired = true;
                        }
                        else {
                            isCheckRequired = false;
                        }

                        int iCurPicNum = 0;
                        int iCurMovNum = 0;
                        foreach (MediaFileProperty f in playlistData.ContentsData) {
                            if (FileType.movie == f.Type) {
                                ++iCurMovNum;
                            }
                            else if (FileType.picture == f.Type) {
                                ++iCurPicNum;
                            }
                        }

                        // With 9998 pictures present and 5 incoming there is room for 2: an error
                        // with the picture type, the cap and two placeholder strings is recorded,
                        // and only the first 2 are added.
                        int iAddablePicNum = MaxPicNumMTray - iCurPicNum;
                        if (picForAddQueue.Count != 0
                            && (iAddablePicNum - picForAddQueue.Count) < 0) {

                            errInfo = new ErrorInfo();
                            errInfo.Error = SourceAddError.PlaylistContentsNumberLimitExceeded;
                            errInfo.RelateFiles.Add((int)FileType.picture);
                            errInfo.RelateFiles.Add(MaxPicNumMTray);
                            errInfo.RelateFiles.Add("");
                            errInfo.RelateFiles.Add(" ");
                            addError.Add(errInfo);

                        }

                        int iAddPicNum;
                        // Pictures past the cap are dropped; nothing is moved to a new playlist in
                        // this path.
                        if (picForAddQueue.Count > iAddablePicNum) {
                            iAddPicNum = iAddablePicNum;
                        }
                        else {
                            iAddPicNum = picForAddQueue.Count;
                        }

                        for (int i = 0; i < iAddPicNum; i++) {
                            MediaFileProperty prop = (MediaFileProperty)picForAddQueue[i];
                            if (prop != null) {
                                playlistData.AddMediaFile(prop, isCheckRequired, true);
                            }
                        }

                        // Movies follow the same steps against MaxVideoNumMTray.
                        int iAddableMovNum = MaxVideoNumMTray - iCurMovNum;
                        if (movForAddQueue.Count != 0
                            && (iAddableMovNum - movForAddQueue.Count) < 0) {

                            errInfo = new ErrorInfo();
                            errInfo.Error = SourceAddError.PlaylistContentsNumberLimitExceeded;
                            errInfo.RelateFiles.Add((int)FileType.movie);
                            errInfo.RelateFiles.Add(MaxVideoNumMTray);
                            errInfo.RelateFiles.Add("");
                            errInfo.RelateFiles.Add(" ");
                            addError.Add(errInfo);

                        }

                        int iAddMovNum;
                        if (movForAddQueue.Count > iAddableMovNum) {
                            iAddMovNum = iAddableMovNum;
                        }
                        else {
                            iAddMovNum = movForAddQueue.Count;
                        }

                        for (int i = 0; i < iAddMovNum; i++) {
                            MediaFileProperty prop = (MediaFileProperty)movForAddQueue[i];
                            if (prop != null) {
                                playlistData.AddMediaFile(prop, isCheckRequired, true);
                            }
                        }

                        // Succeed is appended even after a cap error, so the caller can receive
                        // both in one list.
                        errInfo = new ErrorInfo();
                        errInfo.Error = SourceAddError.Succeed;
                        addError.Add(errInfo); // 成功
                    }
                }

                return addError;
            }

            /// <summary>
            /// 該当fileTypeのプレイリストの最大コンテンツ数を返す。
            /// </summary>
            /// <param name="type"></param>
            /// <returns></returns>
            public virtual int QuantifyPlaylistContent(FileType type, int iNumber)
            {
                // Returns 0 for another type, otherwise the rule's answer for iNumber contents.
                int iRet = 0;
                if (type == this.m_fileType) {
                    iRet = m_rule.QuantifyPlaylistContent(iNumber);
                }
                return iRet;
            }

            private BitmapImage GetIconImage()
            {
                return null;
            }

            /// <summary>
            /// 指定されたPlaylistNameを持つPlaylistData instanceをかえす。
            /// </summary>
            /// <param name="playlistName"></param>
            /// <returns></returns>
            private PlaylistData GetPlaylistDataInstance(String playlistName)
            {
                // Exact, case-sensitive comparison by String.Equals, with the first match winning;
                // null or empty names return null.
                PlaylistData playlistInstance = null;

                if (String.IsNullOrEmpty(playlistName)) {
                    return null;
                }

                int iCount = m_playlistData.Count;

                for (int i = 0; i < iCount; i++) {

                    if (m_playlistData[i].Name.Equals(playlistName)) {
                        playlistInstance = m_playlistData[i];
                        break;
                    }
                }

                return playlistInstance;
            }

            /// <summary>
            /// プレイリストの検索
            /// </summary>
            /// <param name="curPlaylistName">プレイリスト名</param>
            /// <returns></returns>
            private int IsExist(string curPlaylistName)
            {
                // Returns how many playlists carry exactly this name, 0 for null; counts above 1
                // are possible because some creation paths do not make names unique.
                int iRet = 0;

                if (curPlaylistName == null) {
                    return iRet;
                }

                int iCount = m_playlistData.Count;
                int iFound = 0;
                for (int i = 0; i < iCount; i++) {
                    if (m_playlistData[i].Name.Equals(curPlaylistName)) {
                        iFound++;
                    }
                }
                return iFound;
            }

            /// <summary>
            /// プレイリスト名の取得
            /// </summary>
            private string GetPlaylistName(string playlistName)
            {
                // Blank input gives prefix plus the rule's default index, asking again until
                // unused; a taken non-blank name gets "_" and nameIndex appended, counting up
                // until free.
                string newName = "";

                if (playlistName == null) {
                    playlistName = "";
                }

                if (playlistName.Equals("")) {

                    newName = m_playlistDefaultNamePrefix + m_rule.GetDefaultPlaylistNameIndex();

                    if (GetPlaylistDataInstance(newName) != null) {
                        // Recursion asks the rule for the index again and returns once the
                        // composed name is free.
                        newName = GetPlaylistName("");
                    }
                }
                else {
                    if (GetPlaylistDataInstance(playlistName) != null) {
                        // With "Trip" taken and nameIndex at 1 this tries "Trip_1", then "Trip_2"
                        // if that is also taken; nameIndex keeps its value between calls unless
                        // the caller resets it.
                        do {
                            newName = playlistName + "_" + nameIndex;

                            // Bug 7893 対応
                            if (newName.Length > nameLengthLimit) {
                                // A 39-character name with "_1" is 41 characters, so the base is
                                // cut to 38 and the result is exactly 40 for a single-digit index.
                                playlistName = playlistName.Substring(0, (nameLengthLimit - 2));
                                newName = playlistName + "_" + nameIndex;
                            }
                            this.nameIndex++;
                        } while (GetPlaylistDataInstance(newName) != null);
                    }

                    string uniqueName;

                    // A free name comes back unchanged, because newName is set only when a suffix
                    // was needed.
                    if (newName.Equals("")) {
                        uniqueName = playlistName;
                    }
                    else {
                        uniqueName = newName;
                    }

                    newName = uniqueName;

                }
                return newName;
            }

            /// <summary>
            /// アイコン情報の取得
            /// </summary>
            /// <returns>アイコン情報</returns>
            PlaylistIconInfo GetIcon()
            {
                // Hands out the first unused icon and marks it used; when all are used it returns
                // the first icon without marking anything.
                PlaylistIconInfo icon = m_icons[0];
                foreach (PlaylistIconInfo icn in m_icons) {
                    if (!icn.IsUsed) {
                        icn.IsUsed = true; //アイコン使用中に更新.
                        icon = icn;
                        break;
                    }
                }
                return icon;
            }

            /// <summary>
            /// 変換済みファイルをプレイリストに追加する。
            /// 先頭要素はプレイリスト名またはプレイリスト。
            /// </summary>
            private Collection<ErrorInfo> AddConvertedFile(ArrayList fileList)
            {
                PlaylistData playlistData = null;
                Collection<ErrorInfo> ret = new Collection<ErrorInfo>();

                // Needs a header plus at least one file; shorter lists return an empty result.
                if (fileList != null && fileList.Count > 1) {

                    string typename;

                    String playlistName = null;

                    // The header is either a name for a new playlist or an existing PlaylistData
                    // to add into.
                    typename = fileList[0].GetType().ToString();

                    if (typename.EndsWith("String")) {
                        playlistName = (String)fileList[0];
                    }

                    if (typename.EndsWith("PlaylistData")) {
                        playlistData = (PlaylistData)fileList[0];
                    }


                    bool bCreatedPlaylist = false;
                    if (playlistData == null) {

                        // Only a new playlist is checked against the count limit, and its error
                        // carries the first file's path.
                        if (m_rule.QuantifyPlaylist(m_playlistData.Count + 1, this.m_type) < 0) {
                            // プレイリストの増加可能数チェック

                            if (fileList.Count > 0) {
                                ErrorInfo add = new ErrorInfo();
                                add.Error = SourceAddError.PlaylistLimitNumberReached;

                                MediaFileProperty file = (MediaFileProperty)fileList[1];
                                add.RelateFiles.Add(file.FileFullPath);
                                ret.Add(add);
                            }

                            return ret;
                        }
                        else {

                            // まだ playlist が無い場合これが通る。

                            playlistData = new PlaylistData();
                            // The new playlist gets an ID and a unique name now but joins
                            // m_playlistData only if at least one file qualifies below.
                            int playlistID = m_playlistID;
                            m_playlistID += 1;
                            playlistData.PlaylistID = playlistID;
                            playlistData.Name = GetPlaylistName(playlistName);
                            playlistData.Type = this.m_fileType;
                            playlistData.IsAddModel = false;
                            bCreatedPlaylist = true;
                        }
                    }

                    m_curPlaylist = playlistData;

                    // チャプター数を確認する


                    int chapterNumber;

                    bool isCheckRequired = true;
                    // #0000797 対応 で、isCheckRequired をTrueにする

                    Collection<MediaFileProperty> remainQueue = new Collection<MediaFileProperty>();
                    // Files after the header are kept when their type matches the managed type, or
                    // always for a mix manager.
                    for (int k = 1; k < fileList.Count; k++) {

                        MediaFileProperty file = (MediaFileProperty)fileList[k];

                        if (file.Type == this.m_fileType || FileType.mix == this.m_fileType) {
                            remainQueue.Add(file);
                        }

                    }

                    int addableContents = remainQueue.Count;

                    // A new playlist with nothing to add is discarded, though its ID has already
                    // been used.
                    if (bCreatedPlaylist) {
                        if (addableContents > 0) {
                            m_playlistData.Add(playlistData);
                        }
                        else {
                            return ret;
                        }
                    }

                    // chapterNumber first holds the content-limit result, and a negative one trims
                    // addableContents, so 12 files with a result of -2 leave 10.
                    chapterNumber = m_rule.QuantifyPlaylistContent(playlistData.ContentsData.Count + addableContents);

                    if (chapterNumber < 0) {

                        addableContents = chapterNumber + addableContents; // ここで実際に追加できる数までをしめす

                        ErrorInfo errInfo = new ErrorInfo();
                        errInfo.RelateFiles.Add((int)m_fileType);
                        errInfo.Error = SourceAddError.PlaylistContentsNumberLimitExceeded;
                        errInfo.RelateFiles.Add(m_rule.GetPlaylistContentsNumberLimit());
                        errInfo.RelateFiles.Add(" ");
                        errInfo.RelateFiles.Add(" ");
                        ret.Add(errInfo);
                    }

                    int i;
                    for (i = 0; i < addableContents; i++) {

                        MediaFileProperty prop = remainQueue[i];

                        if (isCheckRequired) {
                            FileType fileType = this.m_fileType;

                            // Per-file chapter checks run only for movie and mix managers; other
                            // types add each file directly.
                            if (fileType.Equals(FileType.movie) || fileType.Equals(FileType.mix)) {

                                if (FileType.mix == fileType) {
                                    int iCurPicNum = 0;
                                    foreach (MediaFileProperty f in playlistData.ContentsData) {
                                        if (FileType.picture == f.Type) {
                                            ++iCurPicNum;
                                        }
                                    }

                                    if (FileType.picture == prop.Type)
                                    {
                                        // A picture counts its own chapter on top of its cuts, the
                                        // pictures present and the current chapters, while a movie
                                        // adds only its cuts.
                                        chapterNumber = m_rule.QuantifyPlaylistChapter(iCurPicNum + prop.CutCount + playlistData.CurChapterCount + 1);
                                    }
                                    else if (FileType.movie == prop.Type) {
                                        chapterNumber = m_rule.QuantifyPlaylistChapter(playlistData.CurChapterCount + (iCurPicNum + prop.CutCount));
                                    }
                                }
                                else {
                                    chapterNumber = m_rule.QuantifyPlaylistChapter(prop.CutCount + playlistData.CurChapterCount);
                                }

                                // On the first chapter overflow the error is recorded, files from
                                // i up to addableContents go to a new playlist, and the loop stops
                                // with i at that file.
                                if (chapterNumber < 0) {
                                    ErrorInfo errInfo = new ErrorInfo();
                                    errInfo.Error = SourceAddError.PlaylistChapterNumberLimitExceeded;
                                    errInfo.RelateFiles.Add(m_rule.GetPlaylistChapterNumberLimit());
                                    errInfo.RelateFiles.Add(addableContents); // 追加するファイル数
                                    errInfo.RelateFiles.Add(0); // 追加したチャプター数
                                    ret.Add(errInfo);
                                    // Only the files from i up to addableContents go to the
                                    // new playlist here; those past it are handled after the loop.
                                    Collection<MediaFileProperty> overQueue = new Collection<MediaFileProperty>();
                                    for (int i2 = i; i2 < addableContents; i2++) {
                                        overQueue.Add(remainQueue[i2]);
                                    }
                                    foreach (ErrorInfo info in
                                        AddDataToNewPlaylist(overQueue, 0, playlistData.Name, false)) {
                                        ret.Add(info);
                                    }

                                    break;
                                }
                            }
                        }
                        
                        // Reached for each file that passed the chapter check, or for every file
                        // when no check applies.
                        playlistData.AddMediaFile(prop, isCheckRequired, true);

                    } // for ループ

                    // After a full loop i equals addableContents, so this moves only files beyond
                    // the content limit; 12 files trimmed to 10 hand files 10 and 11 on, and after
                    // a chapter break the same tail follows.
                    if (remainQueue.Count > i) {

                        foreach (ErrorInfo info in
                            AddDataToNewPlaylist(remainQueue, addableContents, playlistData.Name, false)) {
                            ret.Add(info);
                        }

                    }

                    // Succeed is added only when no error of any kind was recorded.
                    if (ret.Count == 0) {
                        ErrorInfo erInfo = new ErrorInfo();
                        erInfo.Error = SourceAddError.Succeed;
                        ret.Add(erInfo); // 成功
                    }

                    return ret;


                } // end if count

                return ret;

            }

            /// <summary>
            /// True when the playlist holds a file of the managed type; an empty playlist is also
            /// removed from m_playlistData and gives false, and null gives false.
            /// </summary>
            private bool CheckPlaylist(PlaylistData playlist)
            {
                if (playlist == null) {
                    return false;
                }

                if (playlist.ContentsData.Count == 0) {
                    m_playlistData.Remove(playlist);
                    return false;
                }

                bool hasSameTypeFile = false;
                foreach (MediaFileProperty file in playlist.ContentsData) {
                    if (file.Type == this.m_fileType) {
                        hasSameTypeFile = true;
                        break;
                    }
                }
                return hasSameTypeFile;
            }

            /// <summary>
            /// Empties the icon list of every file in every playlist and always returns true.
            /// </summary>
            private bool ClearIcons()
            {
                foreach (PlaylistData data in m_playlistData) {
                    foreach (MediaFileProperty file in data.ContentsData) {
                        file.PlayListIcons.Clear();
                    }
                }
                return true;
            }

            private void CreateDefaultPlaylist()
            {
            }

            /// <summary>
            /// Returns files of the managed type, or all files for a mix manager; null input gives
            /// an empty collection.
            /// </summary>
            private Collection<MediaFileProperty> GetSameTypeData(PlaylistData data)
            {
                Collection<MediaFileProperty> sameTypeFiles = new Collection<MediaFileProperty>();

                if (data == null) {
                    return sameTypeFiles;
                }

                foreach (MediaFileProperty file in data.ContentsData) {
                    if (file.Type == this.m_fileType || (this.m_fileType == FileType.mix)) {
                        sameTypeFiles.Add(file);
                    }
                }

                return sameTypeFiles;
            }

            /// <summary>
            /// Index of the last add-mode playlist, or -1 when there is none.
            /// </summary>
            private int GetLastAddModelPlaylistPos()
            {
                int lastAddModelPos = 0;
                int pos;

                lastAddModelPos = -1; // 初期値

                for (pos = 0; pos < this.m_playlistData.Count; pos++) {

                    if (this.m_playlistData[pos].IsAddModel) {
                        lastAddModelPos = pos;
                    }
                }

                return lastAddModelPos;
            }

            /// <summary>
            /// 指定したアイコンを使用中にする
            /// </summary>
            private bool UpdatePlaylistIconUsedState(int index)
            {
                // Marks the icon at index as used; the return value is always false.
                m_icons[index].IsUsed = true;
                return false;
            }

            #region Fields
            /// <summary>
            /// 定義値
            /// </summary>
            private const string Begin = "Begin";
            private const string End = "End";
            /// <summary>
            /// Suffixed names longer than this are shortened in GetPlaylistName.
            /// </summary>
            private const int nameLengthLimit = 40;
            /// <summary>
            /// First value of the static ID counter, restored by every constructor call.
            /// </summary>
            private const int IDBase = 100;
            /// <summary>
            /// Number of icons treated as the common set; the two icons after them start as used.
            /// </summary>
            private const int CommonIconCount = 52;

            /// <summary>
            /// プレイリスト情報
            /// </summary>
            private Collection<string> m_convertedFilePlaylist; // 使用されていない
            /// <summary>
            /// UIバインディング用情報
            /// </summary>
            private ObservableCollection<PlaylistData> m_playlistData;
            /// <summary>
            /// デフォルト名バインディング用情報
            /// </summary>
            private string m_playlistDefaultNamePrefix;
            /// <summary>
            /// 管理対象ファイル
            /// </summary>

            private Collection<PlaylistIconInfo> m_icons;

            /// <summary>
            /// Playlist icons index
            /// </summary>
            private int m_index;
            /// <summary>
            /// Registrations kept by SetFileAddInfoIf and DelFileAddInfoIf.
            /// </summary>
            Collection<MediaFileAddInfo> m_addInfo;
            private MediaFileManager m_manager;
            /// <summary>
            /// プレイリストのルール。
            /// </summary>
            private IPlaylistRule m_rule;

            /// <summary>
            /// 処理対象タイプ
            /// </summary>
            private DiscType m_type;
            /// <summary>
            /// 管理対象ファイルタイプ
            /// </summary>
            private FileType m_fileType;
            /// <summary>
            /// イベントクラスタリングかどうか
            /// </summary>
            private bool m_isEventClustering;

            //プレイリストIndex
            private int m_playlistIndex = 1;
            /// <summary>
            /// Last playlist targeted by an add, used and cleared by SetLatestPlaylistFlag.
            /// </summary>
            PlaylistData m_curPlaylist = null;

            /// <summary>
            /// Suffix counter for GetPlaylistName, reset to 1 before each naming.
            /// </summary>
            private int nameIndex;

            PlaylistData m_samePlaylistIcon = null;


            /// <summary>
            /// static member
            /// </summary>
            private static int m_playlistID;

            /// <summary>
            /// コピーモデルの場合に、値を保持する。2009.09.04
            /// </summary>
            bool m_isCopyModel;

            /// <summary>
            /// クリアした時に退避するための配列
            /// </summary>
            ArrayList m_playlistCache;

            #endregion Fields
        }
    }
}
