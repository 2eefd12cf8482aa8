using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Bravenia.Model;

internal partial class Module1
{
	/// <summary>
	/// 进度的回调函数
	/// </summary>
	/// <param name="b"></param>
	/// <param name="progressValue"></param>
	/// <param name="progressTotal"></param>
	internal unsafe static void COnlineServiceCallbackImpl_Progress(COnlineServiceCallbackImpl* b, int progressValue, int progressTotal)
	{
		// The listener's GCHandle is stored as a 32-bit int at byte offset 4 of the native
		// callback object. This only holds while a pointer-sized handle value fits in 32 bits.
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		// If no listener has been set, or it was cleared, the event is dropped silently rather
		// than raising a null dereference.
		bool flag = target.Target != null;
		if (flag)
		{
			// The handle is read from offset 4 again instead of reusing the first read. Both reads
			// name the same slot, so the listener checked above is the one called.
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnProgress(progressValue, progressTotal);
		}
	}

	/// <summary>
	/// 一次枚举后的结果回调
	/// </summary>
	/// <param name="b"></param>
	/// <param name="albumInfo"></param>
	internal unsafe static void COnlineServiceCallbackImpl_Enumrate(COnlineServiceCallbackImpl* b, tagAlbumInfo* albumInfo)
	{
		// A null record raises no event at all, so listeners never receive an empty album property
		// for a missing record.
		bool flag = albumInfo != null;
		if (flag)
		{
			IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
			bool flag2 = target.Target != null;
			if (flag2)
			{
				OnlineAlbumProperty onlineAlbumProperty = new OnlineAlbumProperty();
				// String members of the album record are laid out 28 bytes apart. For example,
				// Name is at 12, URL at 40, ThumbnailPath at 68 and LastUpdateTime at 96, since 12
				// + 28 = 40, 40 + 28 = 68 and 68 + 28 = 96. HtmlURL follows at 152.
				tagAlbumInfo* ptr = (tagAlbumInfo*)((long)albumInfo + 12L);
				bool flag3 = !dag((std.dm*)ptr);
				if (flag3)
				{
					onlineAlbumProperty.Name = new string((char*)czy((std.dm*)ptr));
				}
				else
				{
					// On this branch the property gets an empty string, never null, so listeners
					// can read every string property without a null check.
					onlineAlbumProperty.Name = "";
				}
				tagAlbumInfo* ptr2 = (tagAlbumInfo*)((long)albumInfo + 68L);
				bool flag4 = !dag((std.dm*)ptr2);
				if (flag4)
				{
					onlineAlbumProperty.ThumbnailPath = new string((char*)czy((std.dm*)ptr2));
				}
				else
				{
					onlineAlbumProperty.ThumbnailPath = "";
				}
				tagAlbumInfo* ptr3 = (tagAlbumInfo*)((long)albumInfo + 96L);
				bool flag5 = !dag((std.dm*)ptr3);
				if (flag5)
				{
					onlineAlbumProperty.LastUpdateTime = new string((char*)czy((std.dm*)ptr3));
				}
				else
				{
					onlineAlbumProperty.LastUpdateTime = "";
				}
				tagAlbumInfo* ptr4 = (tagAlbumInfo*)((long)albumInfo + 152L);
				bool flag6 = !dag((std.dm*)ptr4);
				if (flag6)
				{
					onlineAlbumProperty.HtmlURL = new string((char*)czy((std.dm*)ptr4));
				}
				else
				{
					onlineAlbumProperty.HtmlURL = "";
				}
				// Count is at offset 4 and Public is the first byte. Any nonzero byte counts as
				// true.
				onlineAlbumProperty.Count = *((int*)((long)albumInfo + 4L));
				bool flag7 = *(sbyte*)albumInfo != 0;
				onlineAlbumProperty.Public = flag7;
				// Offset 180 is cast straight to ServiceType. The native and managed enums must
				// keep the same numeric values.
				int num = *((int*)((long)albumInfo + 180L));
				onlineAlbumProperty.Type = (ServiceType)num;
				// Offset 212 is one byte; nonzero means the thumbnail is downloaded. LoadType
				// (216) and ServiceID (220) follow as 4-byte ints.
				bool flag8 = *((sbyte*)((long)albumInfo + 212L)) != 0;
				onlineAlbumProperty.ThumbnailDownloaded = flag8;
				int num2 = *((int*)((long)albumInfo + 216L));
				onlineAlbumProperty.LoadType = (AlbumLoadType)num2;
				int num3 = *((int*)((long)albumInfo + 220L));
				onlineAlbumProperty.ServiceID = num3;
				IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
				((IOnlineServiceNotify)gchandle.Target).OnEnumerate(onlineAlbumProperty);
			}
		}
	}

	/// <summary>
	/// 错误的回调函数
	/// </summary>
	/// <param name="b"></param>
	/// <param name="errorCode"></param>
	/// <param name="pArgs"></param>
	internal unsafe static void COnlineServiceCallbackImpl_Error(COnlineServiceCallbackImpl* b, int errorCode, IErrorEventArgs pArgs)
	{
		// Error events pass the native error code and argument object through unchanged; nothing
		// is translated here.
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnError(errorCode, pArgs);
		}
	}

	/// <summary>
	/// 超时未响应或其它异常导致的取消的回调函数
	/// </summary>
	/// <param name="b"></param>
	/// <param name="cancelledState"></param>
	internal unsafe static void COnlineServiceCallbackImpl_Cancelled(COnlineServiceCallbackImpl* b, OperStateCancelled cancelledState)
	{
		// The cancel state is converted between two enum types by numeric value only. Adding or
		// reordering members on one side without the other changes what listeners see.
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnCancelled((OperateStateCancelled)cancelledState);
		}
	}

	/// <summary>
	/// 单项任务的结束回调函数
	/// </summary>
	/// <param name="b"></param>
	internal unsafe static void COnlineServiceCallbackImpl_End(COnlineServiceCallbackImpl* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnEnd();
		}
	}

	/// <summary>
	/// 操作完成的回调函数
	/// </summary>
	/// <param name="b"></param>
	internal unsafe static void COnlineServiceCallbackImpl_Complete(COnlineServiceCallbackImpl* b)
	{
		// Completion always passes null to OnCompleted; no result object is produced at this
		// layer.
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnCompleted(null);
		}
	}

	/// <summary>
	/// 单个文件操作后的回调函数
	/// </summary>
	/// <param name="b"></param>
	/// <param name="pContentsInfo"></param>
	internal unsafe static void COnlineServiceCallbackImpl_Enumrate(COnlineServiceCallbackImpl* b, tagAlbumContentInfo* pContentsInfo)
	{
		// A null file record raises no event.
		bool flag = pContentsInfo != null;
		if (flag)
		{
			IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
			bool flag2 = target.Target != null;
			if (flag2)
			{
				OnlineFileProperty onlineFileProperty = new OnlineFileProperty();
				// String members of the file record are also 28 bytes apart. FileName is at 4,
				// OpenDatetime at 32, UpdateDatetime at 60, LocalFilePath at 88 and FileUrl at
				// 116, since 4 + 28 = 32 and 88 + 28 = 116.
				tagAlbumContentInfo* ptr = (tagAlbumContentInfo*)((long)pContentsInfo + 88L);
				bool flag3 = !dag((std.dm*)ptr);
				if (flag3)
				{
					onlineFileProperty.LocalFilePath = new string((char*)czy((std.dm*)ptr));
				}
				else
				{
					onlineFileProperty.LocalFilePath = "";
				}
				tagAlbumContentInfo* ptr2 = (tagAlbumContentInfo*)((long)pContentsInfo + 116L);
				bool flag4 = !dag((std.dm*)ptr2);
				if (flag4)
				{
					onlineFileProperty.FileUrl = new string((char*)czy((std.dm*)ptr2));
				}
				else
				{
					onlineFileProperty.FileUrl = "";
				}
				tagAlbumContentInfo* ptr3 = (tagAlbumContentInfo*)((long)pContentsInfo + 32L);
				bool flag5 = !dag((std.dm*)ptr3);
				if (flag5)
				{
					onlineFileProperty.OpenDatetime = new string((char*)czy((std.dm*)ptr3));
				}
				else
				{
					onlineFileProperty.OpenDatetime = "";
				}
				tagAlbumContentInfo* ptr4 = (tagAlbumContentInfo*)((long)pContentsInfo + 60L);
				bool flag6 = !dag((std.dm*)ptr4);
				if (flag6)
				{
					onlineFileProperty.UpdateDatetime = new string((char*)czy((std.dm*)ptr4));
				}
				else
				{
					onlineFileProperty.UpdateDatetime = "";
				}
				tagAlbumContentInfo* ptr5 = (tagAlbumContentInfo*)((long)pContentsInfo + 4L);
				bool flag7 = !dag((std.dm*)ptr5);
				if (flag7)
				{
					onlineFileProperty.FileName = new string((char*)czy((std.dm*)ptr5));
				}
				else
				{
					onlineFileProperty.FileName = "";
				}
				// The first int of the file record is the index of the current item.
				int num = *(int*)pContentsInfo;
				onlineFileProperty.CurrentIndex = num;
				// The flag is inverted here: a zero byte at offset 144 means the download failed,
				// and any nonzero byte means it succeeded.
				bool isFailedDownload = *((byte*)((long)pContentsInfo + 144L)) == 0;
				onlineFileProperty.IsFailedDownload = isFailedDownload;
				IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
				((IOnlineServiceNotify)gchandle.Target).OnEnumerate(onlineFileProperty);
			}
		}
	}

	/// <summary>
	/// 赋值回调指针
	/// </summary>
	/// <param name="b"></param>
	/// <param name="pNotify"></param>
	internal unsafe static void COnlineServiceCallbackImpl_SS_SetCallback(COnlineServiceSSCalllbackImpl* b, IOnlineServiceNotifySS pNotify)
	{
		// This replaces the target of the existing handle in place. The handle value stored in the
		// native object never changes, so native copies of it stay valid.
		IntPtr value = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
		// Passing null here detaches the listener. Later events are then dropped by the null
		// checks in each callback.
		gchandle.Target = pNotify;
	}

	/// <summary>
	/// 开始的回调函数
	/// </summary>
	/// <param name="b"></param>
	/// <param name="pAlbumInfo"></param>
	internal unsafe static void COnlineServiceSSCalllbackImpl_Started(COnlineServiceSSCalllbackImpl* b, tagAlbumInfo* pAlbumInfo)
	{
		bool flag = pAlbumInfo != null;
		if (flag)
		{
			IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
			bool flag2 = target.Target != null;
			if (flag2)
			{
				OnlineAlbumProperty onlineAlbumProperty = new OnlineAlbumProperty();
				tagAlbumInfo* ptr = (tagAlbumInfo*)((long)pAlbumInfo + 12L);
				bool flag3 = !dag((std.dm*)ptr);
				if (flag3)
				{
					onlineAlbumProperty.Name = new string((char*)czy((std.dm*)ptr));
				}
				else
				{
					onlineAlbumProperty.Name = "";
				}
				tagAlbumInfo* ptr2 = (tagAlbumInfo*)((long)pAlbumInfo + 68L);
				bool flag4 = !dag((std.dm*)ptr2);
				if (flag4)
				{
					onlineAlbumProperty.ThumbnailPath = new string((char*)czy((std.dm*)ptr2));
				}
				else
				{
					onlineAlbumProperty.ThumbnailPath = "";
				}
				tagAlbumInfo* ptr3 = (tagAlbumInfo*)((long)pAlbumInfo + 96L);
				bool flag5 = !dag((std.dm*)ptr3);
				if (flag5)
				{
					onlineAlbumProperty.LastUpdateTime = new string((char*)czy((std.dm*)ptr3));
				}
				else
				{
					onlineAlbumProperty.LastUpdateTime = "";
				}
				// The start event also fills URL at offset 40, which the plain enumerate callback
				// leaves unset.
				tagAlbumInfo* ptr4 = (tagAlbumInfo*)((long)pAlbumInfo + 40L);
				bool flag6 = !dag((std.dm*)ptr4);
				if (flag6)
				{
					onlineAlbumProperty.URL = new string((char*)czy((std.dm*)ptr4));
				}
				else
				{
					onlineAlbumProperty.URL = "";
				}
				tagAlbumInfo* ptr5 = (tagAlbumInfo*)((long)pAlbumInfo + 152L);
				bool flag7 = !dag((std.dm*)ptr5);
				if (flag7)
				{
					onlineAlbumProperty.HtmlURL = new string((char*)czy((std.dm*)ptr5));
				}
				else
				{
					onlineAlbumProperty.HtmlURL = "";
				}
				int num = *((int*)((long)pAlbumInfo + 4L));
				onlineAlbumProperty.Count = num;
				bool flag8 = *(sbyte*)pAlbumInfo != 0;
				onlineAlbumProperty.Public = flag8;
				int num2 = *((int*)((long)pAlbumInfo + 180L));
				onlineAlbumProperty.Type = (ServiceType)num2;
				bool flag9 = *((sbyte*)((long)pAlbumInfo + 212L)) != 0;
				onlineAlbumProperty.ThumbnailDownloaded = flag9;
				int num3 = *((int*)((long)pAlbumInfo + 216L));
				onlineAlbumProperty.LoadType = (AlbumLoadType)num3;
				int num4 = *((int*)((long)pAlbumInfo + 220L));
				onlineAlbumProperty.ServiceID = num4;
				// The int at offset 224 is the running index of the album being processed; only
				// the start and download events read it.
				int num5 = *((int*)((long)pAlbumInfo + 224L));
				onlineAlbumProperty.CurrentIndex = num5;
				IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
				((IOnlineServiceNotifySS)gchandle.Target).OnStarted(onlineAlbumProperty);
			}
		}
	}

	/// <summary>
	/// 单个文件操作后的回调函数
	/// </summary>
	/// <param name="b"></param>
	/// <param name="pContentInfo"></param>
	internal unsafe static void COnlineServiceSSCalllbackImpl_Enumrate(COnlineServiceSSCalllbackImpl* b, tagAlbumContentInfo* pContentInfo)
	{
		bool flag = pContentInfo != null;
		if (flag)
		{
			IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
			bool flag2 = target.Target != null;
			if (flag2)
			{
				OnlineFileProperty onlineFileProperty = new OnlineFileProperty();
				tagAlbumContentInfo* ptr = (tagAlbumContentInfo*)((long)pContentInfo + 88L);
				bool flag3 = !dag((std.dm*)ptr);
				if (flag3)
				{
					onlineFileProperty.LocalFilePath = new string((char*)czy((std.dm*)ptr));
				}
				else
				{
					onlineFileProperty.LocalFilePath = "";
				}
				tagAlbumContentInfo* ptr2 = (tagAlbumContentInfo*)((long)pContentInfo + 116L);
				bool flag4 = !dag((std.dm*)ptr2);
				if (flag4)
				{
					onlineFileProperty.FileUrl = new string((char*)czy((std.dm*)ptr2));
				}
				else
				{
					onlineFileProperty.FileUrl = "";
				}
				tagAlbumContentInfo* ptr3 = (tagAlbumContentInfo*)((long)pContentInfo + 32L);
				bool flag5 = !dag((std.dm*)ptr3);
				if (flag5)
				{
					onlineFileProperty.OpenDatetime = new string((char*)czy((std.dm*)ptr3));
				}
				else
				{
					onlineFileProperty.OpenDatetime = "";
				}
				tagAlbumContentInfo* ptr4 = (tagAlbumContentInfo*)((long)pContentInfo + 60L);
				bool flag6 = !dag((std.dm*)ptr4);
				if (flag6)
				{
					onlineFileProperty.UpdateDatetime = new string((char*)czy((std.dm*)ptr4));
				}
				else
				{
					onlineFileProperty.UpdateDatetime = "";
				}
				tagAlbumContentInfo* ptr5 = (tagAlbumContentInfo*)((long)pContentInfo + 4L);
				bool flag7 = !dag((std.dm*)ptr5);
				if (flag7)
				{
					onlineFileProperty.FileName = new string((char*)czy((std.dm*)ptr5));
				}
				else
				{
					onlineFileProperty.FileName = "";
				}
				// The same file record layout as the non-SS enumerate callback. Both must change
				// together if the native struct changes.
				int num = *(int*)pContentInfo;
				onlineFileProperty.CurrentIndex = num;
				bool isFailedDownload = *((byte*)((long)pContentInfo + 144L)) == 0;
				onlineFileProperty.IsFailedDownload = isFailedDownload;
				IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
				((IOnlineServiceNotifySS)gchandle.Target).OnEnumerate(onlineFileProperty);
			}
		}
	}

	/// <summary>
	/// 操作完成的回调函数
	/// </summary>
	/// <param name="b"></param>
	internal unsafe static void COnlineServiceSSCalllbackImpl_Complete(COnlineServiceSSCalllbackImpl* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotifySS)gchandle.Target).OnCompleted(null);
		}
	}

	/// <summary>
	/// 错误的回调函数
	/// </summary>
	/// <param name="b"></param>
	/// <param name="errorCode"></param>
	/// <param name="pArgs"></param>
	internal unsafe static void COnlineServiceSSCalllbackImpl_Error(COnlineServiceSSCalllbackImpl* b, int errorCode, IErrorEventArgs pArgs)
	{
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotifySS)gchandle.Target).OnError(errorCode, pArgs);
		}
	}

	/// <summary>
	/// 结束的回调函数
	/// </summary>
	/// <param name="b"></param>
	internal unsafe static void COnlineServiceSSCalllbackImpl_End(COnlineServiceSSCalllbackImpl* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotifySS)gchandle.Target).OnEnd();
		}
	}

	/// <summary>
	/// 赋值回调指针
	/// </summary>
	/// <param name="b"></param>
	/// <param name="pNotify"></param>
	internal unsafe static void COnlineAlbumCallbackImpl_SetCallback(COnlineAlbumCallbackImpl* b, IOnlineServiceNotify pNotify)
	{
		IntPtr value = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
		gchandle.Target = pNotify;
	}

	/// <summary>
	/// 操作完成的回调函数
	/// </summary>
	/// <param name="b"></param>
	internal unsafe static void COnlineAlbumCallbackImpl_Complete(COnlineAlbumCallbackImpl* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnCompleted(null);
		}
	}

	/// <summary>
	/// 相册枚举过程中的回调函数。
	/// </summary>
	/// <param name="b"></param>
	/// <param name="pAlbumInfo"></param>
	internal unsafe static void COnlineAlbumCallbackImpl_Album(COnlineAlbumCallbackImpl* b, tagAlbumInfo* pAlbumInfo)
	{
		bool flag = pAlbumInfo != null;
		if (flag)
		{
			IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
			bool flag2 = target.Target != null;
			if (flag2)
			{
				// The album listing callback does not read ThumbnailDownloaded or CurrentIndex, so
				// those keep the defaults of OnlineAlbumProperty.
				OnlineAlbumProperty onlineAlbumProperty = new OnlineAlbumProperty();
				tagAlbumInfo* ptr = (tagAlbumInfo*)((long)pAlbumInfo + 12L);
				bool flag3 = !dag((std.dm*)ptr);
				if (flag3)
				{
					onlineAlbumProperty.Name = new string((char*)czy((std.dm*)ptr));
				}
				else
				{
					onlineAlbumProperty.Name = "";
				}
				tagAlbumInfo* ptr2 = (tagAlbumInfo*)((long)pAlbumInfo + 40L);
				bool flag4 = !dag((std.dm*)ptr2);
				if (flag4)
				{
					onlineAlbumProperty.URL = new string((char*)czy((std.dm*)ptr2));
				}
				else
				{
					onlineAlbumProperty.URL = "";
				}
				tagAlbumInfo* ptr3 = (tagAlbumInfo*)((long)pAlbumInfo + 68L);
				bool flag5 = !dag((std.dm*)ptr3);
				if (flag5)
				{
					onlineAlbumProperty.ThumbnailPath = new string((char*)czy((std.dm*)ptr3));
				}
				else
				{
					onlineAlbumProperty.ThumbnailPath = "";
				}
				tagAlbumInfo* ptr4 = (tagAlbumInfo*)((long)pAlbumInfo + 96L);
				bool flag6 = !dag((std.dm*)ptr4);
				if (flag6)
				{
					onlineAlbumProperty.LastUpdateTime = new string((char*)czy((std.dm*)ptr4));
				}
				else
				{
					onlineAlbumProperty.LastUpdateTime = "";
				}
				tagAlbumInfo* ptr5 = (tagAlbumInfo*)((long)pAlbumInfo + 152L);
				bool flag7 = !dag((std.dm*)ptr5);
				if (flag7)
				{
					onlineAlbumProperty.HtmlURL = new string((char*)czy((std.dm*)ptr5));
				}
				else
				{
					onlineAlbumProperty.HtmlURL = "";
				}
				// The fields are read here in a different order than in the other album callbacks,
				// but the offsets are the same: Type 180, Count 4, Public byte 0.
				int num = *((int*)((long)pAlbumInfo + 180L));
				onlineAlbumProperty.Type = (ServiceType)num;
				int num2 = *((int*)((long)pAlbumInfo + 4L));
				onlineAlbumProperty.Count = num2;
				bool flag8 = *(sbyte*)pAlbumInfo != 0;
				onlineAlbumProperty.Public = flag8;
				int num3 = *((int*)((long)pAlbumInfo + 216L));
				onlineAlbumProperty.LoadType = (AlbumLoadType)num3;
				int num4 = *((int*)((long)pAlbumInfo + 220L));
				onlineAlbumProperty.ServiceID = num4;
				IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
				((IOnlineServiceNotify)gchandle.Target).OnEnumerate(onlineAlbumProperty);
			}
		}
	}

	/// <summary>
	/// 错误的回调函数
	/// </summary>
	/// <param name="b"></param>
	/// <param name="errorCode"></param>
	/// <param name="pArgs"></param>
	internal unsafe static void COnlineAlbumCallbackImpl_Error(COnlineAlbumCallbackImpl* b, int errorCode, IErrorEventArgs pArgs)
	{
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnError(errorCode, pArgs);
		}
	}

	/// <summary>
	/// 操作被取消的回调函数
	/// </summary>
	/// <param name="b"></param>
	/// <param name="cancelledState"></param>
	internal unsafe static void COnlineAlbumCallbackImpl_Cancelled(COnlineAlbumCallbackImpl* b, OperStateCancelled cancelledState)
	{
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnCancelled((OperateStateCancelled)cancelledState);
		}
	}

	/// <summary>
	/// 枚举结束的回调函数
	/// </summary>
	/// <param name="b"></param>
	internal unsafe static void COnlineAlbumCallbackImpl_End(COnlineAlbumCallbackImpl* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnEnd();
		}
	}

	/// <summary>
	/// 赋值回调指针
	/// </summary>
	/// <param name="b"></param>
	/// <param name="pNotify"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_SetCallback(COnlineAlbumDownloadCallbackImpl* b, IOnlineServiceNotify pNotify)
	{
		IntPtr value = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
		gchandle.Target = pNotify;
	}

	/// <summary>
	/// 下载开始的回调函数
	/// </summary>
	/// <param name="b"></param>
	/// <param name="pAlbumInfo"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_DownLoad(COnlineAlbumDownloadCallbackImpl* b, tagAlbumInfo* pAlbumInfo)
	{
		// A null album record raises no download start event.
		bool flag = pAlbumInfo != null;
		if (flag)
		{
			IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
			bool flag2 = target.Target != null;
			if (flag2)
			{
				OnlineAlbumProperty onlineAlbumProperty = new OnlineAlbumProperty();
				tagAlbumInfo* ptr = (tagAlbumInfo*)((long)pAlbumInfo + 12L);
				bool flag3 = !dag((std.dm*)ptr);
				if (flag3)
				{
					onlineAlbumProperty.Name = new string((char*)czy((std.dm*)ptr));
				}
				else
				{
					onlineAlbumProperty.Name = "";
				}
				tagAlbumInfo* ptr2 = (tagAlbumInfo*)((long)pAlbumInfo + 68L);
				bool flag4 = !dag((std.dm*)ptr2);
				if (flag4)
				{
					onlineAlbumProperty.ThumbnailPath = new string((char*)czy((std.dm*)ptr2));
				}
				else
				{
					onlineAlbumProperty.ThumbnailPath = "";
				}
				tagAlbumInfo* ptr3 = (tagAlbumInfo*)((long)pAlbumInfo + 96L);
				bool flag5 = !dag((std.dm*)ptr3);
				if (flag5)
				{
					onlineAlbumProperty.LastUpdateTime = new string((char*)czy((std.dm*)ptr3));
				}
				else
				{
					onlineAlbumProperty.LastUpdateTime = "";
				}
				tagAlbumInfo* ptr4 = (tagAlbumInfo*)((long)pAlbumInfo + 40L);
				bool flag6 = !dag((std.dm*)ptr4);
				if (flag6)
				{
					onlineAlbumProperty.URL = new string((char*)czy((std.dm*)ptr4));
				}
				else
				{
					onlineAlbumProperty.URL = "";
				}
				tagAlbumInfo* ptr5 = (tagAlbumInfo*)((long)pAlbumInfo + 152L);
				bool flag7 = !dag((std.dm*)ptr5);
				if (flag7)
				{
					onlineAlbumProperty.HtmlURL = new string((char*)czy((std.dm*)ptr5));
				}
				else
				{
					onlineAlbumProperty.HtmlURL = "";
				}
				int num = *((int*)((long)pAlbumInfo + 4L));
				onlineAlbumProperty.Count = num;
				bool flag8 = *(sbyte*)pAlbumInfo != 0;
				onlineAlbumProperty.Public = flag8;
				int num2 = *((int*)((long)pAlbumInfo + 180L));
				onlineAlbumProperty.Type = (ServiceType)num2;
				bool flag9 = *((sbyte*)((long)pAlbumInfo + 212L)) != 0;
				onlineAlbumProperty.ThumbnailDownloaded = flag9;
				int num3 = *((int*)((long)pAlbumInfo + 216L));
				onlineAlbumProperty.LoadType = (AlbumLoadType)num3;
				int num4 = *((int*)((long)pAlbumInfo + 220L));
				onlineAlbumProperty.ServiceID = num4;
				int num5 = *((int*)((long)pAlbumInfo + 224L));
				onlineAlbumProperty.CurrentIndex = num5;
				// Byte offset 2 holds the AlreadyRegistered flag; nonzero means true. Only the
				// download start event reads it.
				bool alreadyRegistered = *((sbyte*)((long)pAlbumInfo + 2L)) != 0;
				onlineAlbumProperty.AlreadyRegistered = alreadyRegistered;
				IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
				((IOnlineServiceNotify)gchandle.Target).OnStarted(onlineAlbumProperty);
			}
		}
	}

	/// <summary>
	/// 下载过程中的回调函数。
	/// </summary>
	/// <param name="b"></param>
	/// <param name="progressValue"></param>
	/// <param name="progressTotal"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_Progress(COnlineAlbumDownloadCallbackImpl* b, int progressValue, int progressTotal)
	{
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnProgress(progressValue, progressTotal);
		}
	}

	/// <summary>
	/// 文件枚举过程中的回调函数。
	/// </summary>
	/// <param name="b"></param>
	/// <param name="pContentInfo"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_Enumeration(COnlineAlbumDownloadCallbackImpl* b, tagAlbumContentInfo* pContentInfo)
	{
		bool flag = pContentInfo != null;
		if (flag)
		{
			IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
			bool flag2 = target.Target != null;
			if (flag2)
			{
				// This callback fills no FileName, so that property keeps its default value
				// instead of the empty string the other file callbacks use.
				OnlineFileProperty onlineFileProperty = new OnlineFileProperty();
				tagAlbumContentInfo* ptr = (tagAlbumContentInfo*)((long)pContentInfo + 88L);
				bool flag3 = !dag((std.dm*)ptr);
				if (flag3)
				{
					onlineFileProperty.LocalFilePath = new string((char*)czy((std.dm*)ptr));
				}
				else
				{
					onlineFileProperty.LocalFilePath = "";
				}
				tagAlbumContentInfo* ptr2 = (tagAlbumContentInfo*)((long)pContentInfo + 116L);
				bool flag4 = !dag((std.dm*)ptr2);
				if (flag4)
				{
					onlineFileProperty.FileUrl = new string((char*)czy((std.dm*)ptr2));
				}
				else
				{
					onlineFileProperty.FileUrl = "";
				}
				tagAlbumContentInfo* ptr3 = (tagAlbumContentInfo*)((long)pContentInfo + 32L);
				bool flag5 = !dag((std.dm*)ptr3);
				if (flag5)
				{
					onlineFileProperty.OpenDatetime = new string((char*)czy((std.dm*)ptr3));
				}
				else
				{
					onlineFileProperty.OpenDatetime = "";
				}
				tagAlbumContentInfo* ptr4 = (tagAlbumContentInfo*)((long)pContentInfo + 60L);
				bool flag6 = !dag((std.dm*)ptr4);
				if (flag6)
				{
					onlineFileProperty.UpdateDatetime = new string((char*)czy((std.dm*)ptr4));
				}
				else
				{
					onlineFileProperty.UpdateDatetime = "";
				}
				// The index and failure flag use the same offsets (0 and 144) as the other file
				// callbacks. A zero byte again means failed.
				int num = *(int*)pContentInfo;
				onlineFileProperty.CurrentIndex = num;
				bool isFailedDownload = *((byte*)((long)pContentInfo + 144L)) == 0;
				onlineFileProperty.IsFailedDownload = isFailedDownload;
				IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
				((IOnlineServiceNotify)gchandle.Target).OnEnumerate(onlineFileProperty);
			}
		}
	}

	/// <summary>
	/// 操作被取消的回调函数。
	/// </summary>
	/// <param name="b"></param>
	/// <param name="cancelledState"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_Cancelled(COnlineAlbumDownloadCallbackImpl* b, OperStateCancelled cancelledState)
	{
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnCancelled((OperateStateCancelled)cancelledState);
		}
	}

	/// <summary>
	/// 错误的回调函数。
	/// </summary>
	/// <param name="b"></param>
	/// <param name="errorCode"></param>
	/// <param name="pArgs"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_Error(COnlineAlbumDownloadCallbackImpl* b, int errorCode, IErrorEventArgs pArgs)
	{
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnError(errorCode, pArgs);
		}
	}

	/// <summary>
	/// 操作完成。
	/// </summary>
	/// <param name="b"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_Complete(COnlineAlbumDownloadCallbackImpl* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnCompleted(null);
		}
	}

	/// <summary>
	/// 结束的回调函数。
	/// </summary>
	/// <param name="b"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_End(COnlineAlbumDownloadCallbackImpl* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)((long)b + 4L));
		System.Runtime.InteropServices.GCHandle target = (System.Runtime.InteropServices.GCHandle)intPtr;
		bool flag = target.Target != null;
		if (flag)
		{
			IntPtr intPtr2 = new IntPtr(*(int*)((long)b + 4L));
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
			((IOnlineServiceNotify)gchandle.Target).OnEnd();
		}
	}

	/// <summary>
	/// 复制IOnlineServiceNotify指针
	/// </summary>
	/// <param name="_fc"></param>
	/// <param name="t"></param>
	/// <returns>_fc</returns>
	internal unsafe static kz* COnlineAlbumCallbackImpl_tor(kz* _fc, IOnlineServiceNotify t)
	{
		// A normal (not pinned) GCHandle keeps the listener alive while native code holds only the
		// int. It must be released by the matching destructor, or the listener is never collected.
		IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(int*)_fc = (int)value.ToPointer();
		// The handle is written into the first int of the wrapper, which is the slot the Get and
		// op_ref helpers read.
		return _fc;
	}

	/// <summary>
	/// Assignment copies the listener into this object's own handle instead of sharing the source
	/// handle. Each wrapper therefore frees only its own handle.
	/// </summary>
	internal unsafe static kz* COnlineAlbumCallbackImpl__op_ref(kz* pThis, kz* r)
	{
		// Both handles must already be allocated. Reading an unset slot of zero gives an invalid
		// handle.
		IntPtr intPtr = new IntPtr(*(int*)r);
		System.Runtime.InteropServices.GCHandle source = (System.Runtime.InteropServices.GCHandle)intPtr;
		IOnlineServiceNotify target = (IOnlineServiceNotify)source.Target;
		IntPtr intPtr2 = new IntPtr(*(int*)pThis);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr2;
		gchandle.Target = target;
		return pThis;
	}

	/// <summary>
	/// 获取IOnlineServiceNotify指针
	/// </summary>
	/// <param name="b"></param>
	/// <returns>IOnlineServiceNotify指针</returns>
	internal unsafe static IOnlineServiceNotify COnlineAlbumCallbackImpl_Get(kz* b)
	{
		// This returns null when no listener has been set on the handle.
		IntPtr intPtr = new IntPtr(*(int*)b);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		return (IOnlineServiceNotify)gchandle.Target;
	}

	/// <summary>
	/// 获取IOnlineServiceNotify指针
	/// </summary>
	/// <param name="b"></param>
	/// <returns>IOnlineServiceNotify指针</returns>
	internal unsafe static IOnlineServiceNotify COnlineAlbumDownloadCallbackImpl_Get(kz* b)
	{
		IntPtr intPtr = new IntPtr(*(int*)b);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		return (IOnlineServiceNotify)gchandle.Target;
	}

	/// <summary>
	/// 复制指针
	/// </summary>
	/// <param name="_fc"></param>
	/// <param name="t"></param>
	/// <returns>_fc</returns>
	internal unsafe static lc* COnlineServiceCallbackImpl_tor(lc* _fc, IOnlineServiceNotifySS t)
	{
		// As with the album wrapper, each constructed wrapper owns exactly one allocated handle
		// until its destructor runs.
		IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(int*)_fc = (int)value.ToPointer();
		return _fc;
	}

	[DebuggerStepThrough]
	internal unsafe static void COnlineServiceCallbackImpl__dtor(lc* pThis)
	{
		// The handle is freed before the slot is cleared. Zeroing the slot then marks the wrapper
		// as holding no handle.
		IntPtr value = new IntPtr(*(int*)pThis);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)value;
		gchandle.Free();
		*(int*)pThis = 0;
	}

	/// <summary>
	/// 复制IOnlineServiceNotifySS指针
	/// </summary>
	/// <param name="pThis"></param>
	/// <param name="t"></param>
	/// <returns>pThis</returns>
	[DebuggerStepThrough]
	internal unsafe static lc* COnlineServiceCallbackImpl__op_ref(lc* pThis, IOnlineServiceNotifySS t)
	{
		// Only the target changes. The handle allocated at construction stays owned by this
		// wrapper and is freed by its destructor.
		IntPtr intPtr = new IntPtr(*(int*)pThis);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		gchandle.Target = t;
		return pThis;
	}
}
