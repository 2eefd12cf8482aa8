/*
 * Orders MediaFileProperty items, passed as object, by one chosen key and direction. The
 * constructor fixes that key and direction once, and both Compare and Sort read them.
 * ContentsCompare instead takes the key as an argument and returns the raw ascending result from a
 * private comparer. Each private comparer casts both arguments to MediaFileProperty and compares
 * one field or a value built from fields. Compare flips the sign for any direction other than ASC,
 * and Sort runs a stable in-place insertion sort over an ArrayList using the same key and
 * direction.
 */
using System;
using System.Collections;

namespace Bravenia.Model
{


	/// <summary>
	/// 編集コントロール用ソートクラス
	/// </summary>
	public class ContentsSort
	{

		#region プライベート メソッド

		/// <summary>
		/// 取り込み単位でソートを行う
		/// </summary>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		private int CompareImportUnit(object content1, object content2)
		{
			// Each comparer casts without checking, so an element that is not a MediaFileProperty
			// throws InvalidCastException and aborts the whole comparison or sort.
			MediaFileProperty info1	= (MediaFileProperty)content1;
			MediaFileProperty info2	= (MediaFileProperty)content2;
			// The comparison ignores case, so GUID strings differing only in letter case compare
			// equal. A null GroupGuid sorts before any string.
			return string.Compare(info1.GroupGuid,info2.GroupGuid, true);
		}
		/// <summary>
		/// ファイル名でソートを行う
		/// </summary>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		private int CompareFileName(object content1, object content2)
		{
			MediaFileProperty info1	= (MediaFileProperty)content1;
			MediaFileProperty info2	= (MediaFileProperty)content2;
			return string.Compare(info1.FileName,info2.FileName, true);
		}
		/// <summary>
		/// メーカ名でソートを行う
		/// </summary>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		private int CompareManufacturer(object content1, object content2)
		{
			MediaFileProperty info1	= (MediaFileProperty)content1;
			MediaFileProperty info2	= (MediaFileProperty)content2;
			return string.Compare(info1.Manufacturer,info2.Manufacturer, true);
		}
		/// <summary>
		/// 型番でソートを行う
		/// </summary>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		private int CompareModel(object content1, object content2)
		{
			MediaFileProperty info1	= (MediaFileProperty)content1;
			MediaFileProperty info2	= (MediaFileProperty)content2;
			return string.Compare(info1.Model,info2.Model, true);
		}
		/// <summary>
		/// 再生リスト名でソートを行う
		/// </summary>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		private int ComparePlaylistName(object content1, object content2)
		{
			MediaFileProperty info1	= (MediaFileProperty)content1;
			MediaFileProperty info2	= (MediaFileProperty)content2;
			int i=0;
			string str1="";
			string str2="";

			// Joins every playlist name of the item in list order with no separator. For example,
			// names "B" then "A" give "BA", which sorts after "AZ".
			for(i=0;i<info1.PlayListIcons.Count;++i)
			{
				str1+=info1.PlayListIcons[i].PlaylistName;
			}
			for(i=0;i<info2.PlayListIcons.Count;++i)
			{
				str2+=info2.PlayListIcons[i].PlaylistName;
			}


			// An item with no playlist icons yields "", which sorts before any item that has a
			// non-empty name.
			return string.Compare(str1, str2, true);
		}
		/// <summary>
		/// ステータスでソートを行う
		/// </summary>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		private int CompareState(object content1, object content2)
		{
			MediaFileProperty info1	= (MediaFileProperty)content1;
			MediaFileProperty info2	= (MediaFileProperty)content2;
			// Relies on the State type's own CompareTo ordering; CompareType and CompareID below
			// work the same way.
			return info1.State.CompareTo(info2.State);
		}
		/// <summary>
		/// 種類でソートを行う
		/// </summary>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		private int CompareType(object content1, object content2)
		{
			MediaFileProperty info1	= (MediaFileProperty)content1;
			MediaFileProperty info2	= (MediaFileProperty)content2;
			return info1.Type.CompareTo(info2.Type);
		}
		/// <summary>
		/// IDでソートを行う
		/// </summary>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		private int CompareID(object content1, object content2)
		{
			MediaFileProperty info1	= (MediaFileProperty)content1;
			MediaFileProperty info2	= (MediaFileProperty)content2;
			return info1.ID.CompareTo(info2.ID);
		}
		/// <summary>
		/// Exifの撮影日時でソートを行う
		/// </summary>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		private int CompareRecordTime(object content1, object content2)
		{
			MediaFileProperty info1			= (MediaFileProperty)content1;
			MediaFileProperty info2			= (MediaFileProperty)content2;
			DateTime time1					= new DateTime();
			DateTime time2					= new DateTime();
			// DateTime.Parse reads the text with the current culture and throws on null or
			// unparseable text. A single item with a bad TakenTime therefore stops the whole sort.
			time1							= DateTime.Parse(info1.TakenTime);
			time2							= DateTime.Parse(info2.TakenTime);

			return DateTime.Compare(time1, time2);
		}
		/// <summary>
		/// Exifの更新日時でソートを行う
		/// </summary>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		private int CompareUpdateTime(object content1, object content2)
		{
			MediaFileProperty info1			= (MediaFileProperty)content1;
			MediaFileProperty info2			= (MediaFileProperty)content2;
			DateTime time1					= new DateTime();
			DateTime time2					= new DateTime();
			// Parses UpdateTime with the same culture rules and exceptions as the taken-time
			// comparer above.
			time1							= DateTime.Parse(info1.UpdateTime);
			time2							= DateTime.Parse(info2.UpdateTime);

			return DateTime.Compare(time1, time2);
		}
		/// <summary>
		/// 再生時間でソートを行う
		/// </summary>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		private int CompareDuration(object content1, object content2)
		{
			MediaFileProperty info1	= (MediaFileProperty)content1;
			MediaFileProperty info2	= (MediaFileProperty)content2;
			return info1.Duration.CompareTo(info2.Duration);
		}
		/// <summary>
		/// 素材の横幅でソートを行う
		/// </summary>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		private int CompareContentSize(object content1, object content2)
		{
			int width2;
			int width1;
			int result;
			int height2;
			int height1;

			MediaFileProperty info1 = (MediaFileProperty)content1;
			MediaFileProperty info2 = (MediaFileProperty)content2;
			
			width1 = info1.Width;
			width2 = info2.Width;
			// Width is the primary key and height only breaks ties. For example, 1920x1080 against
			// 1920x720 has equal widths, so the heights decide, and the first item comes out
			// greater.
			result = width1.CompareTo(width2);
			if (result == 0)
			{
				height1 = info1.Height;
				height2 = info2.Height;
				return height1.CompareTo(height2);
			}
			return result;
		}
		#endregion


		#region パブリック メソッド

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="mainlyType">主なソート方法</param>
		/// <param name="mainlyDirection">主なソート順序</param>
		public ContentsSort(TraySortType mainlyType, SortDirection mainlyDirection)
		{
			// These two values are read by Compare and Sort on every comparison and are never
			// changed after construction.
			m_mainlySortType = mainlyType;
			m_mainlyDirection = mainlyDirection;
		}

		/// <summary>
		/// ソートを行う
		/// </summary>
		/// <param name="sortType">ソート番号</param>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		public int ContentsCompare(TraySortType sortType, object content1, object content2)
		{
			// Stays 0 for any sort type not listed in the switch, so every pair compares equal and
			// Sort leaves the list order unchanged.
			int returnValue = 0;

			switch (sortType)
			{
				case TraySortType.ImportUnit:
					returnValue = CompareImportUnit(content1, content2);
					break;
				case TraySortType.RecordTime:
					returnValue = CompareRecordTime(content1, content2);
					break;
				case TraySortType.UpdateTime:
					returnValue = CompareUpdateTime(content1, content2);
					break;
				case TraySortType.FileName:
					returnValue = CompareFileName(content1, content2);
					break;
				case TraySortType.State:
					returnValue = CompareState(content1, content2);
					break;
				case TraySortType.Type:
					returnValue = CompareType(content1, content2);
					break;
				case TraySortType.manufacturer:
					returnValue = CompareManufacturer(content1, content2);
					break;
				case TraySortType.Model:
					returnValue = CompareModel(content1, content2);
					break;
				case TraySortType.PlaylistName:
					returnValue = ComparePlaylistName(content1, content2);
					break;
				case TraySortType.ID:
					returnValue = CompareID(content1, content2);
					break;
				case TraySortType.Deuration:
					returnValue = CompareDuration(content1, content2);
					break;
				case TraySortType.ContentSize:
					returnValue = CompareContentSize(content1, content2);
					break;
			}
			return returnValue;
		}

		/// <summary>
		/// ソートを行う（IComparer実装用）
		/// </summary>
		/// <param name="content1">比較対象その１</param>
		/// <param name="content2">比較対象その２</param>
		/// <returns>int ： 比較結果</returns>
		public int Compare(object content1, object content2)
		{
			int returnvalue;
			returnvalue = ContentsCompare(m_mainlySortType, content1, content2);

			// Returning before the direction check keeps equal items equal in both directions.
			if (returnvalue == 0)
			{
				return 0;
			}

			// Any direction other than ASC is treated as descending by negating the ascending
			// result.
			if (m_mainlyDirection == SortDirection.ASC)
			{
				return returnvalue;
			}

			else
			{
				return -returnvalue;
			}

		}

		/// <summary>
		/// ソート
		/// </summary>
		/// <param name="datalist">ソートするIContentsInfo
		/// 。クラスのリスト</param>
		/// <returns>bool : 正常時＝ｔｒｕｅ</returns>
		public bool Sort(ArrayList datalist)
		{
			int count;
			int current;
			int result;
			object currentItem;

			count = datalist.Count;
			// Indexes 0 to current-1 are already ordered when each pass starts. An empty or
			// one-element list skips the loop entirely. Traced ascending on keys [3,1,2]: the 1
			// passes the 3, giving [1,3,2]; then the 2 passes the 3 and stops at the 1, giving
			// [1,2,3].
			for (current = 1; current < count; current++)
			{
				// The item is held in a local because the shifting below overwrites its slot.
				currentItem = datalist[current];
				int previous = current - 1;
				while (previous >= 0)
				{
					object previousItem = datalist[previous];
					result = this.ContentsCompare(this.m_mainlySortType, currentItem, previousItem);
					if (result == 0)
					{
						// Stopping on equality means equal items never pass each other, so their
						// original relative order is kept.
						break;
					}

					if (this.m_mainlyDirection != SortDirection.ASC)
					{
						// Inverting here makes "result < 0" mean "belongs before" in either
						// direction, so the shift logic below serves both directions.
						result = -result;
					}

					if (result >= 0)
					{
						break;
					}

					// Moves the previous item one slot right, which moves the gap one slot left
					// toward where currentItem will land.
					datalist[previous + 1] = datalist[previous];
					previous--;
				}
				// Fills the gap. When nothing was shifted, previous + 1 equals current and the
				// item is written back to its own slot.
				datalist[previous + 1] = currentItem;
			}
			// This method has no path that returns false.
			return true;
		}
		#endregion

		#region 変数
		/// <summary>ソート方法（取り込み単位）</summary>
		private TraySortType m_mainlySortType;
		/// <summary>ソート方向（昇順か降順か）</summary>
		private SortDirection m_mainlyDirection;
		#endregion
	}
}
