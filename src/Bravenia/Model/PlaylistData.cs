/*
 * Holds one playlist's media files in an observable collection and keeps running chapter and
 * duration totals as files are added, removed or recounted. Adds and removes are filtered by the
 * playlist's FileType, where mix accepts any, and can attach or delete each file's playlist icon.
 * preData saves the file order before the first RecordTime or UpdateTime sort so
 * AutoSort(SortType.ID) can restore it; any add, remove or manual move clears it. When SetFromPMB
 * has set both flags true, type-checked adds are queued on the dispatcher captured at
 * construction. Several setters raise PropertyChanged for binding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Serialization;


namespace Bravenia.Model
{
	public class PlaylistData : INotifyPropertyChanged
	{
		/// <summary>
		/// Initializes a new instance of the PlaylistData class.
		/// クローン作成用コンストラクタ
		/// </summary>
		/// <param name="playlist">複製元のPlaylist</param>
		public PlaylistData(PlaylistData playlist)
		{
			// The clone gets new collections, so adding or removing on it leaves the source's
			// lists alone, but the MediaFileProperty objects, icon, icon info and dispatcher are
			// shared references. m_bPMB and m_repeat are not copied, so the clone starts with both
			// false.
			m_mediaFiles = new ObservableCollection<MediaFileProperty>();
			foreach (MediaFileProperty prop in playlist.m_mediaFiles)
			{
				m_mediaFiles.Add(prop);
			}
			m_name = playlist.m_name;
			m_oldName = playlist.m_oldName;
			m_BlockIsVisible = playlist.m_BlockIsVisible;
			m_BoxIsVisible = playlist.m_BoxIsVisible;
			m_frontLine = playlist.m_frontLine;
			m_backLine = playlist.m_backLine;
			m_background = playlist.m_background;
			m_type = playlist.m_type;
			m_icon = playlist.m_icon;
			m_isAddModel = playlist.m_isAddModel;
			preData = new System.Collections.ObjectModel.Collection <MediaFileProperty>();
			foreach (MediaFileProperty prop in playlist.preData)
			{
				preData.Add(prop);
			}
			m_curChapterCount = playlist.m_curChapterCount;
			m_totalDuration = playlist.m_totalDuration;
			m_isSelected = playlist.m_isSelected;
			m_isNew = playlist.m_isNew;
			m_iconInfo = playlist.m_iconInfo;
			m_playlistId = playlist.m_playlistId;
			m_ExistContentsCount = playlist.m_ExistContentsCount;
			m_ExistChapterCount = playlist.m_ExistChapterCount;
			m_sortType = playlist.m_sortType;
			m_preSortType = playlist.m_preSortType;
			m_serviceId = playlist.m_serviceId;
			m_serviceType = playlist.m_serviceType;
			m_albumId = playlist.m_albumId;
			m_matchingId = playlist.m_matchingId;
			m_albumURL = playlist.m_albumURL;
			m_uiDispatcher = playlist.m_uiDispatcher;
		}

		/// <summary>
		/// Initializes a new instance of the PlaylistData class.
		/// コンストラクタ
		/// </summary>
		public PlaylistData()
		{
			// m_type and m_name are not set here: m_type keeps the enum's default value and m_name
			// stays null until SetPlaylistName or Name assigns it.
			this.m_mediaFiles = new ObservableCollection<MediaFileProperty>();
			this.m_BoxIsVisible = Visibility.Hidden;
			this.m_frontLine = Visibility.Hidden;
			this.m_backLine = Visibility.Hidden;
			this.m_background = Visibility.Hidden;
			this.m_isAddModel = false;
			this.preData = new System.Collections.ObjectModel.Collection<MediaFileProperty>();
			this.m_curChapterCount = 0;
			this.m_iconInfo = null;
			this.m_sortType = SortType.ID;
			this.m_serviceId = 0;
			this.m_serviceType = OnlineAlbumServiceID.Unknown;
			this.m_albumURL = "";
			this.m_bPMB = false;
			this.m_repeat = false;
			// Captures the constructing thread's dispatcher, creating one if the thread has none;
			// addFromPMB calls queued by AddMediaFile run on it.
			m_uiDispatcher = Dispatcher.CurrentDispatcher;
		}

		/// <summary>
		/// Both flags must be true for AddMediaFile to queue adds through the dispatcher; any other
		/// combination inserts directly.
		/// </summary>
		public virtual void SetFromPMB(bool bFromPMB, bool bRepeat)
		{
			m_bPMB = bFromPMB;
			m_repeat = bRepeat;
		}

		///<summary> 
		///プレイリスト内容をクリアする 
		///</summary> 
		public void ClearData()
		{
			// Also drops the saved pre-sort order, so a later AutoSort(ID) has nothing to restore.
			// The totals are not reset here; updateVideoChapterInfo recomputes them.
			preData.Clear();
			m_mediaFiles.Clear();
		}

		///<summary>
		/// プレイリストに項目を追加する
		///</summary>
		public bool AddMediaFile(MediaFileProperty mediaFileProperty, bool ifCheckType, bool ifAddIcon)
		{
			// bUpdated is always true and serves only as the value both PMB flags are compared
			// against.
			bool	bUpdated = true;
			if (mediaFileProperty == null)
			{
				return false;
			}
			// Any add, even one later rejected by the type check, discards the saved pre-sort
			// order.
			preData.Clear();
			MediaFileProperty	addedProperty;
			// A file whose full path is already listed and whose ID is nonzero is added as a new
			// object built by the MediaFileProperty copy constructor; ID 0 or an unlisted path
			// adds the caller's object itself.
			if (this.IsExist(mediaFileProperty) && mediaFileProperty.ID != 0)
			{
				addedProperty = new MediaFileProperty(mediaFileProperty);
			}
			else
			{
				addedProperty = mediaFileProperty;
			}
			// The icon records this playlist's name and icon as they are at the time of the add.
			PlaylistIcon playlistIcon = new PlaylistIcon();
			playlistIcon.PlaylistName = m_name;
			playlistIcon.Icon = m_icon;
			bool returnvalue = false;

			if (ifCheckType)
			{
				FileType type = m_type;
				// Accepted when the playlist is mix, the file's Type matches, or its FType is vms;
				// e.g. a picture offered to a movie playlist is rejected, and false is returned
				// with the totals unchanged.
				if (type == FileType.mix || addedProperty.Type == type || addedProperty.FType == MediaFileType.vms)
				{
					addedProperty.IsNew = true;
					if (bUpdated == m_bPMB && bUpdated == m_repeat)
					{
						// Queued at Send priority instead of being added now, so the file appears
						// in ContentsData only when the dispatcher runs addFromPMB, while the
						// totals and icon below are updated immediately.
						m_uiDispatcher.BeginInvoke(DispatcherPriority.Send,
							new UpdateProp(addFromPMB), addedProperty);
					}
					else
					{
						m_mediaFiles.Add(addedProperty);
					}
					// Totals grow on both the queued and direct paths; e.g. 3 chapters plus a
					// CutCount of 2 gives 5, and a duration of 600 plus 120 gives 720.
					m_curChapterCount = addedProperty.CutCount + m_curChapterCount;
					m_totalDuration = addedProperty.Duration + m_totalDuration;
					if (ifAddIcon)
					{
						addedProperty.AddPlaylistIcon(playlistIcon);
					}
					returnvalue = true;
				}
			}
			else
			{
				// Without the type check every non-null file is accepted and always added
				// directly, never through the dispatcher.
				addedProperty.IsNew = true;
				m_mediaFiles.Add(addedProperty);
				m_curChapterCount = addedProperty.CutCount + m_curChapterCount;
				m_totalDuration = addedProperty.Duration + m_totalDuration;
				if (ifAddIcon)
				{
					addedProperty.AddPlaylistIcon(playlistIcon);
				}
				returnvalue = true;
			}
			return returnvalue;
		}

		///<summary> 
		///プレイリストから メディアファイルを削除する 
		///</summary> 
		public bool RemoveMediaFile(MediaFileProperty prop, bool isDeleteFromSourceTray)
		{
			if (prop == null)
			{
				return false;
			}
			FileType type = m_type;
			// A file whose Type differs from a non-mix playlist is rejected; nothing is removed
			// and the icon is kept.
			if (prop.Type != type && type != FileType.mix)
			{
				return false;
			}
			else
			{
				preData.Clear();

				int num = 0;
				// Source-tray deletion removes every entry with the same ID and the same full
				// path, or the same pre-converted path when the entry has no full path. num stays
				// 0 on this path, so the icon is always deleted afterwards.
				if (isDeleteFromSourceTray)
				{
					Collection<MediaFileProperty> elementsToRemove = new Collection<MediaFileProperty>();
					foreach (MediaFileProperty property in m_mediaFiles)
					{
						if (!string.IsNullOrEmpty(property.FileFullPath))
						{
							if (property.FileFullPath.Equals(prop.FileFullPath) && property.ID == prop.ID)
							{
								elementsToRemove.Add(property);
							}
						}
						else if (!string.IsNullOrEmpty(property.PreConvertedPath))
						{
							if (property.PreConvertedPath.Equals(prop.PreConvertedPath) && property.ID == prop.ID)
							{
								elementsToRemove.Add(property);
							}
						}
					}
					foreach (MediaFileProperty element in elementsToRemove)
					{
						// prop's counts are subtracted once per removed entry; e.g. two matches
						// with a CutCount of 3 take 6 chapters off.
						this.m_curChapterCount = this.m_curChapterCount - prop.CutCount;
						this.m_totalDuration = this.m_totalDuration - prop.Duration;
						this.m_mediaFiles.Remove(element);
					}
				}
				else
				{
					// num counts entries sharing prop's ID (movie) or full path (picture), counted
					// before prop is removed.
					switch (prop.Type)
					{
					case FileType.movie:
						foreach (MediaFileProperty property in m_mediaFiles)
						{
							if (property.ID == prop.ID)
							{
								num++;
							}
						}
						break;

					case FileType.picture:
						foreach (MediaFileProperty property in m_mediaFiles)
						{
							if (string.Equals(property.FileFullPath, prop.FileFullPath))
							{
								num++;
							}
						}
						break;
					}
					// Removes a single occurrence of prop; the totals drop only for movies, so
					// picture entries leave them unchanged.
					this.m_mediaFiles.Remove(prop);
					if (prop.Type == FileType.movie)
					{
						this.m_curChapterCount = this.m_curChapterCount - prop.CutCount;
						this.m_totalDuration = this.m_totalDuration - prop.Duration;
					}
				}
				// The icon is deleted and true returned only when prop was the last matching entry
				// (num 0 or 1); types other than movie and picture leave num at 0. E.g. a movie
				// listed twice under one ID gives num 2, so one entry is removed but the icon
				// stays and false is returned.
				if (num <= 1)
				{
					prop.DeletePlaylistIcon(m_name);
					return true;
				}
				return false;
			}
		}

		///<summary> 
		///プレイリストの リストの並びを変える
		///</summary> 
		public bool SortMediaFile(int from, int to)
		{
			// Moves the entry at from to index to, counted after the removal; e.g. [A,B,C] with
			// from 0 and to 2 gives [B,C,A]. The saved pre-sort order is dropped first, and
			// out-of-range indexes throw from the collection.
			preData.Clear();

			MediaFileProperty movedFile = m_mediaFiles[from];

			this.m_mediaFiles.RemoveAt(from);
			this.m_mediaFiles.Insert(to, movedFile);
			return true;
		}

		///<summary> 
		///プレイリスト内にある該当コンテンツのプロパティーを取得 
		///</summary>
		///<param name="fileName">ファイル名。</param>
		///<param name="mediaFileProperty">メディアファイルプロパティー。</param>
		public void GetMediaFileProperty(string fileName, MediaFileProperty mediaFileProperty)
		{
			int i, count;

			count = this.m_mediaFiles.Count;
			for (i = 0; i < count; i++)
			{
				if (m_mediaFiles[i].FileName.Equals(fileName))
				{
					break;
				}
			}
		}

		/**
		* @brief  チャプター数、総再生時間の更新
		* @param  mediaFileName : メディアファイル
		*/
		public void updateVideoChapterInfo(string mediaFileName)
		{
			// Recomputes both totals from scratch over every current entry regardless of type, so
			// they match ContentsData once queued adds have landed; an empty list gives 0 and 0.
			this.m_totalDuration = 0;
			this.m_curChapterCount = 0;
			using (IEnumerator<MediaFileProperty> enumerator = m_mediaFiles.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					MediaFileProperty prop = enumerator.Current;
					this.m_totalDuration = prop.Duration + this.m_totalDuration;
					this.m_curChapterCount = prop.CutCount + this.m_curChapterCount;
				}
			}
		}

		/// <summary>
		/// 設定されたプレイリストのフォルダー名。
		/// </summary>
		public void SetPlaylistName(string folderName)
		{
			m_name = folderName;
		}
		/// <summary>
		/// 自動整列
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public bool AutoSort(SortType type)
		{
			try
			{
				// fileList snapshots the current order; the sort cases reorder it and the
				// collection is rebuilt from it after the switch.
				int count = this.m_mediaFiles.Count;
				ArrayList fileList = new ArrayList();
				int i = 0;

				while (i < count)
				{
					fileList.Add(this.m_mediaFiles[i]);
					++i;
				}
				int index;

				switch (type)
				{
					// Restores the order saved by the first time-based sort if there is one, else
					// leaves the list as it is; preData is kept, so the same order can be restored
					// again.
					case SortType.ID:
						if (this.preData.Count > 0)
						{
							this.m_mediaFiles.Clear();
							foreach (MediaFileProperty prop in preData)
							{
								this.m_mediaFiles.Add(prop);
							}
						}
						return true;

					case SortType.RecordTime:
						// Only the first time-based sort since the last clear saves the order, so
						// going from RecordTime to UpdateTime and then to ID still returns to the
						// order before RecordTime.
						if (this.preData.Count == 0)
						{
							foreach (MediaFileProperty mediaFileProperty in this.m_mediaFiles)
							{
								this.preData.Add(mediaFileProperty);
							}
						}
						fileList.Sort(new RecordTime());
						break;

					case SortType.UpdateTime:
						if (this.preData.Count == 0)
						{
							foreach (MediaFileProperty mediaFileProperty in this.m_mediaFiles)
							{
								this.preData.Add(mediaFileProperty);
							}
						}
						fileList.Sort(new UpdateTime());
						break;

					// ImportUnit sorts without saving the order, so a following ID sort restores
					// only an order saved earlier, if any.
					case SortType.ImportUnit:
						fileList.Sort(new StringCompare(TraySortType.ImportUnit));
						break;
				}
				// Rebuilding raises a reset notification for the clear and one add notification
				// per entry.
				this.m_mediaFiles.Clear();
				index = 0;
				while (index < count)
				{
					this.m_mediaFiles.Add((MediaFileProperty)fileList[index]);
					++index;
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		#region 変数
		private ObservableCollection<MediaFileProperty> m_mediaFiles;

		private string m_name;
		private string m_oldName;

		private Visibility m_BlockIsVisible;
		private Visibility m_BoxIsVisible;
		private Visibility m_frontLine;
		private Visibility m_backLine;
		private Visibility m_background;

		private FileType m_type;
		private BitmapSource m_icon;

		private bool m_isAddModel;

		/// <summary>
		/// Order of the files before the first time-based sort; emptied by any add, remove, manual
		/// move or ClearData.
		/// </summary>
		private System.Collections.ObjectModel.Collection<MediaFileProperty> preData;

		private const int lengthLimit = 40;	// 記録長に対する制限(40秒)
		private const int chapterLimit = 98;	// チャプター数に対する制限
		private int m_curChapterCount;
		private long m_totalDuration;
		/// <summary>
		/// Backing delegate for PropertyChanged, combined and removed while holding a lock on this
		/// instance.
		/// </summary>
		private PropertyChangedEventHandler m_propertyChanged;
		#endregion

		#region 新規追加の変数

		private bool m_isSelected;
		private bool m_isNew;
		private PlaylistIconInfo m_iconInfo;

		/// <summary>
		/// プレイリストID。データベースに保存している場合に、プレイリストを特定する為に利用する
		/// </summary>
		private int m_playlistId;

		/// <summary>
		/// 存在するコンテンツの数
		/// </summary>
		private int m_ExistContentsCount;

		/// <summary>
		/// 存在するチャプターの数
		/// </summary>
		private int m_ExistChapterCount;

		/// <summary>
		/// ソートの種類
		/// </summary>
		private SortType m_sortType;
		private SortType m_preSortType;

		/// <summary>
		/// 登録したストリーミングサービスのID
		/// </summary>
		private int m_serviceId;

		/// <summary>
		/// 選択されたストリーミングサービスの種類
		/// </summary>
		private OnlineAlbumServiceID m_serviceType;

		/// <summary>
		/// オンラインストリーミングサービスのアルバムを識別する為のＩＤ
		/// </summary>
		private string m_albumId;

		/// <summary>
		/// オンラインストリーミングサービスのアルバムにマッチングされたメディアファイル
		/// を特定する為のＩＤ
		/// </summary>
		private int m_matchingId;

		/// <summary>
		/// ストリーミングサービスのアルバムのＵＲＬ
		/// </summary>
		private string m_albumURL;
		#endregion
		#region プロパティ

		public string Name
		{
			get { return m_name; }
			set
			{
				m_name = value;
				raise_PropertyChanged(this, new PropertyChangedEventArgs("Name"));
			}
		}
		
		/// <summary>
		/// Returns the live collection, not a copy, so changes made through it bypass the running
		/// totals and preData.
		/// </summary>
		public ObservableCollection<MediaFileProperty> ContentsData
		{
			get
			{
				return m_mediaFiles;
			}
		}
		/// <summary>
		/// Setting Visible hides the block and setting Hidden shows it; Collapsed changes only
		/// BoxIsVisible.
		/// </summary>
		public Visibility BoxIsVisible
		{
			get { return m_BoxIsVisible; }
			set
			{
				m_BoxIsVisible = value;
				if (value == Visibility.Visible)
				{
					m_BlockIsVisible = Visibility.Hidden;
					raise_PropertyChanged(this, new PropertyChangedEventArgs("BlockIsVisible"));
				}
				else if (value == Visibility.Hidden)
				{
					m_BlockIsVisible = Visibility.Visible;
					raise_PropertyChanged(this, new PropertyChangedEventArgs("BlockIsVisible"));
				}
				raise_PropertyChanged(this, new PropertyChangedEventArgs("BoxIsVisible"));
			}
		}
		public Visibility BlockIsVisible
		{
			get { return m_BlockIsVisible; }
			set
			{
				m_BlockIsVisible = value;
				raise_PropertyChanged(this, new PropertyChangedEventArgs("BlockIsVisible"));
			}
		}
		
		public FileType Type
		{
			get { return m_type; }
			set { m_type = value; }
		}
		public BitmapSource Icon
		{
			get { return m_icon; }
			set
			{
				m_icon = value;

			}
		}
		public string OldName
		{
			get { return m_oldName; }
			set { m_oldName = value; }
		}

		public bool IsAddModel
		{
			get { return m_isAddModel; }
			set
			{
				m_isAddModel = value;
				raise_PropertyChanged(this, new PropertyChangedEventArgs("IsAddModel"));
			}
		}

		/// <summary>
		/// Direct writes replace the running total that AddMediaFile and RemoveMediaFile adjust;
		/// updateVideoChapterInfo recomputes it from the entries.
		/// </summary>
		public int CurChapterCount
		{
			get 
			{
                return m_curChapterCount;
			}
			set
			{
				m_curChapterCount = value;
			}
		}

		/// <summary>
		/// トータル再生時間
		/// </summary>
		public string TotalDuration
		{
			// The raw long total converted to a string, with no unit formatting.
			get { return m_totalDuration.ToString(); }
		}

		/// <summary>
		/// プレイリストが選択されているかどうか。
		/// </summary>
		public bool IsSelected
		{
			get { return m_isSelected; }
			set { m_isSelected = value; }
		}

		/// <summary>
		/// プレイリストが新しく作られたかどうか。
		/// </summary>
		public bool IsNew
		{
			get { return m_isNew; }
			set { m_isNew = value; }
		}

		public PlaylistIconInfo IconInfo
		{
			get { return m_iconInfo; }
			set
			{
				// Icon is replaced from value.Icon as well, so a null value fails there after
				// m_iconInfo has already been set.
				m_iconInfo = value;
				m_icon = value.Icon;
			}
		}

		public Visibility FrontLine
		{
			get { return m_frontLine; }
			set
			{
				m_frontLine = value;
				raise_PropertyChanged(this, new PropertyChangedEventArgs("FrontLine"));
			}
		}

		public Visibility BackLine
		{
			get { return m_backLine; }
			set
			{
				m_backLine = value;
				raise_PropertyChanged(this, new PropertyChangedEventArgs("BackLine"));
			}
		}

		public Visibility PlaylistBackground
		{
			get { return m_background; }
			set
			{
				m_background = value;
				raise_PropertyChanged(this, new PropertyChangedEventArgs("PlaylistBackground"));
			}
		}

		public int PlaylistID
		{
			get
			{
				return m_playlistId;
			}
			set
			{
				m_playlistId = value;
			}
		}

		public int ExistsContentsCount
		{
			get
			{
				return m_ExistContentsCount;
			}
			set
			{
				m_ExistContentsCount = value;
			}
		}

		public SortType SType
		{
			get
			{
				return m_sortType;
			}
			set
			{
				m_sortType = value;
			}
		}

		public int ExistsChapterCount
		{
			get
			{
				return m_ExistChapterCount;
			}
			set
			{
				m_ExistChapterCount = value;
			}
		}

		public SortType PreSortType
		{
			get
			{
				return m_preSortType;
			}
			set
			{
				m_preSortType = value;
			}
		}

		public int ServiceID
		{
			get
			{
				return m_serviceId;
			}
			set
			{
				m_serviceId = value;
			}
		}

		public OnlineAlbumServiceID ServiceType
		{
			get
			{
				return m_serviceType;
			}
			set
			{
				m_serviceType = value;
			}
		}

		public string AlbumID
		{
			get
			{
				return m_albumId;
			}
			set
			{
				m_albumId = value;
			}
		}

		public int MatchingID
		{
			get
			{
				return m_matchingId;
			}
			set
			{
				m_matchingId = value;
			}
		}

		public string AlbumUrl
		{
			get
			{
				return m_albumURL;
			}
			set
			{
				m_albumURL = value;
			}
		}
		#endregion

		#region 内部メソッド
		/// <summary>
		///  プレイリスト内にあるメディアファイルの存在検查
		/// </summary>
		/// <param name="prop"> Indicates whether the given MediaFileProperty matches any of the playlist/album's content</param>
		/// <returns> Returns false if the given MediaFileProperty is null since there is no content to potentially match.  True if there is a match and false if there is no match </returns>
		private bool IsExist(MediaFileProperty prop)
		{
			if (prop == null)
			{
				return false;
			}
			bool returnvalue = false;
			foreach (MediaFileProperty property in this.m_mediaFiles)
			{
				// Matches by full path only; entries with a null or empty path never match, so
				// files known only by a pre-converted path never count as existing.
				if (!string.IsNullOrEmpty(property.FileFullPath) && property.FileFullPath.Equals(prop.FileFullPath))
				{
					returnvalue = true;
					break;
				}
			}

			return returnvalue;
		}

		private delegate void UpdateProp(MediaFileProperty prop);

		/// <summary>
		/// Runs on m_uiDispatcher when queued by AddMediaFile and only adds to the collection,
		/// since the totals and icon were already updated by the caller.
		/// </summary>
		private void addFromPMB(MediaFileProperty prop)
		{
			m_mediaFiles.Add(prop);
		}

		#endregion
		#region INotifyPropertyChanged メンバ

		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(
					m_propertyChanged,
					value
					);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(
					m_propertyChanged,
					value
					);
			}
		}

		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Copying the delegate to a local first means a handler removed on another thread
			// between the null check and the call cannot cause a null invocation.
			PropertyChangedEventHandler handler = m_propertyChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}
		#endregion

		/// <summary>
		/// Set only by SetFromPMB; both start false, so adds go straight to the collection until
		/// both are set true.
		/// </summary>
		private bool m_bPMB;
		private bool m_repeat;
		private Dispatcher m_uiDispatcher;
	}
}
