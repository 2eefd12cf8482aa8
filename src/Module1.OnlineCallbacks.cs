/*
 * Forwards events from native callback objects to managed listeners. Each native object holds,
 * four bytes past its start, a 32-bit value that is turned back into a GCHandle. When that
 * handle's Target is non-null, the method casts it to IOnlineServiceNotify or
 * IOnlineServiceNotifySS and forwards the event, first copying any native album or content record
 * into a new OnlineAlbumProperty or OnlineFileProperty. The _tor methods allocate a handle and
 * write it into a GcRoot slot; SetCallback and _op_ref swap its target, Get reads it back and
 * _dtor frees it. A slot therefore has to be filled by a _tor call before the others read it.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Bravenia.Model;

internal partial class Module1
{
	/// <summary>
	/// 进度的回调函数
	/// </summary>
	/// <param name="self"></param>
	/// <param name="progressValue"></param>
	/// <param name="progressTotal"></param>
	internal unsafe static void COnlineServiceCallbackImpl_Progress(COnlineServiceCallbackImpl* self, int progressValue, int progressTotal)
	{
		// Reads the 32-bit value four bytes into the native object and converts it to a GCHandle.
		// A zero value makes this conversion throw, so an allocated handle must already be stored
		// there before any callback is raised.
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		// A null Target means the handle was allocated with null or later cleared through a
		// SetCallback method, so the event is dropped instead of being cast and called.
		if (handle.Target != null)
		{
			// Rebuilds the handle from the same slot. The cast assumes the target implements
			// IOnlineServiceNotify; any other object makes it throw InvalidCastException.
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnProgress(progressValue, progressTotal);
		}
	}

	/// <summary>
	/// 一次枚举后的结果回调
	/// </summary>
	/// <param name="self"></param>
	/// <param name="albumInfo"></param>
	internal unsafe static void COnlineServiceCallbackImpl_Enumrate(COnlineServiceCallbackImpl* self, tagAlbumInfo* albumInfo)
	{
		// A null record pointer is ignored, so the listener gets no OnEnumerate call for it.
		if (albumInfo != null)
		{
			System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			if (handle.Target != null)
			{
				// Every string field below follows one pattern. StringEmpty decides the branch: a
				// non-empty native wide string is copied into a managed string, and an empty one
				// becomes "", so none of these properties is left null.
				OnlineAlbumProperty onlineAlbumProperty = new OnlineAlbumProperty();
				// The string offsets used here (12, 68, 96, 152) are byte positions inside the
				// native tagAlbumInfo and must match its layout exactly. The other album handlers
				// read the same fields at the same offsets.
				std.wstring* name = (std.wstring*)((long)albumInfo + 12L);
				if (!StringEmpty(name))
				{
					// new string(char*) copies characters up to the first null, so a native string
					// with an embedded null character is cut off there.
					onlineAlbumProperty.Name = new string((char*)StringCStr(name));
				}
				else
				{
					onlineAlbumProperty.Name = "";
				}
				std.wstring* thumbnailPath = (std.wstring*)((long)albumInfo + 68L);
				if (!StringEmpty(thumbnailPath))
				{
					onlineAlbumProperty.ThumbnailPath = new string((char*)StringCStr(thumbnailPath));
				}
				else
				{
					onlineAlbumProperty.ThumbnailPath = "";
				}
				std.wstring* lastUpdateTime = (std.wstring*)((long)albumInfo + 96L);
				if (!StringEmpty(lastUpdateTime))
				{
					onlineAlbumProperty.LastUpdateTime = new string((char*)StringCStr(lastUpdateTime));
				}
				else
				{
					onlineAlbumProperty.LastUpdateTime = "";
				}
				std.wstring* htmlUrl = (std.wstring*)((long)albumInfo + 152L);
				if (!StringEmpty(htmlUrl))
				{
					onlineAlbumProperty.HtmlURL = new string((char*)StringCStr(htmlUrl));
				}
				else
				{
					onlineAlbumProperty.HtmlURL = "";
				}
				// Count is the 32-bit int at offset 4. Public is the record's first byte read as
				// signed, so any non-zero byte, such as 1 or 0xFF (-1 as sbyte), gives true.
				onlineAlbumProperty.Count = *((int*)((long)albumInfo + 4L));
				onlineAlbumProperty.Public = *(sbyte*)albumInfo != 0;
				// Type and, below, LoadType are cast straight from raw ints with no range check. A
				// native value of 7 becomes (ServiceType)7 even if the enum defines no such
				// member.
				onlineAlbumProperty.Type = (ServiceType)(*((int*)((long)albumInfo + 180L)));
				// Unlike COnlineAlbumCallbackImpl_Album, this handler copies ThumbnailDownloaded
				// but not URL, so URL keeps whatever value the OnlineAlbumProperty constructor
				// gives it.
				onlineAlbumProperty.ThumbnailDownloaded = *((sbyte*)((long)albumInfo + 212L)) != 0;
				onlineAlbumProperty.LoadType = (AlbumLoadType)(*((int*)((long)albumInfo + 216L)));
				// ServiceID is the int at offset 220, right after LoadType at 216.
				onlineAlbumProperty.ServiceID = *((int*)((long)albumInfo + 220L));
				// The listener is called only after every field is filled, so OnEnumerate never
				// sees a partly built property object.
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
				((IOnlineServiceNotify)gchandle.Target).OnEnumerate(onlineAlbumProperty);
			}
		}
	}

	/// <summary>
	/// 错误的回调函数
	/// </summary>
	/// <param name="self"></param>
	/// <param name="errorCode"></param>
	/// <param name="pArgs"></param>
	internal unsafe static void COnlineServiceCallbackImpl_Error(COnlineServiceCallbackImpl* self, int errorCode, IErrorEventArgs pArgs)
	{
		// errorCode and pArgs are handed on unchanged; pArgs is not checked for null here.
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnError(errorCode, pArgs);
		}
	}

	/// <summary>
	/// 超时未响应或其它异常导致的取消的回调函数
	/// </summary>
	/// <param name="self"></param>
	/// <param name="cancelledState"></param>
	internal unsafe static void COnlineServiceCallbackImpl_Cancelled(COnlineServiceCallbackImpl* self, OperStateCancelled cancelledState)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			// OperStateCancelled is converted to OperateStateCancelled by numeric value. The two
			// enums must keep matching underlying values for the listener to see the intended
			// state.
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnCancelled((OperateStateCancelled)cancelledState);
		}
	}

	/// <summary>
	/// 单项任务的结束回调函数
	/// </summary>
	/// <param name="self"></param>
	internal unsafe static void COnlineServiceCallbackImpl_End(COnlineServiceCallbackImpl* self)
	{
		// Forwarded as OnEnd with no data. Nothing in this handler ties its timing to the Complete
		// handler; the native caller decides the order.
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnEnd();
		}
	}

	/// <summary>
	/// 操作完成的回调函数
	/// </summary>
	/// <param name="self"></param>
	internal unsafe static void COnlineServiceCallbackImpl_Complete(COnlineServiceCallbackImpl* self)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			// OnCompleted always receives null here; this handler builds no result object.
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnCompleted(null);
		}
	}

	/// <summary>
	/// 单个文件操作后的回调函数
	/// </summary>
	/// <param name="self"></param>
	/// <param name="pContentsInfo"></param>
	internal unsafe static void COnlineServiceCallbackImpl_Enumrate(COnlineServiceCallbackImpl* self, tagAlbumContentInfo* pContentsInfo)
	{
		// This overload takes a tagAlbumContentInfo pointer, and C# selects it over the
		// tagAlbumInfo overload by the pointer type the caller passes.
		if (pContentsInfo != null)
		{
			System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			if (handle.Target != null)
			{
				// Content strings are read from offsets 88, 116, 32, 60 and 4 of the native
				// record, each copied or mapped to "" in the same way as the album strings.
				OnlineFileProperty onlineFileProperty = new OnlineFileProperty();
				std.wstring* localFilePath = (std.wstring*)((long)pContentsInfo + 88L);
				if (!StringEmpty(localFilePath))
				{
					onlineFileProperty.LocalFilePath = new string((char*)StringCStr(localFilePath));
				}
				else
				{
					onlineFileProperty.LocalFilePath = "";
				}
				std.wstring* fileUrl = (std.wstring*)((long)pContentsInfo + 116L);
				if (!StringEmpty(fileUrl))
				{
					onlineFileProperty.FileUrl = new string((char*)StringCStr(fileUrl));
				}
				else
				{
					onlineFileProperty.FileUrl = "";
				}
				std.wstring* openDatetime = (std.wstring*)((long)pContentsInfo + 32L);
				if (!StringEmpty(openDatetime))
				{
					onlineFileProperty.OpenDatetime = new string((char*)StringCStr(openDatetime));
				}
				else
				{
					onlineFileProperty.OpenDatetime = "";
				}
				std.wstring* updateDatetime = (std.wstring*)((long)pContentsInfo + 60L);
				if (!StringEmpty(updateDatetime))
				{
					onlineFileProperty.UpdateDatetime = new string((char*)StringCStr(updateDatetime));
				}
				else
				{
					onlineFileProperty.UpdateDatetime = "";
				}
				std.wstring* fileName = (std.wstring*)((long)pContentsInfo + 4L);
				if (!StringEmpty(fileName))
				{
					onlineFileProperty.FileName = new string((char*)StringCStr(fileName));
				}
				else
				{
					onlineFileProperty.FileName = "";
				}
				// CurrentIndex is the int at the start of the record, so FileName at offset 4
				// begins right after it.
				onlineFileProperty.CurrentIndex = *(int*)pContentsInfo;
				// IsFailedDownload is true only when the byte at offset 144 is zero: a byte of 1
				// gives false, and a byte of 0 gives true.
				onlineFileProperty.IsFailedDownload = *((byte*)((long)pContentsInfo + 144L)) == 0;
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
				((IOnlineServiceNotify)gchandle.Target).OnEnumerate(onlineFileProperty);
			}
		}
	}

	/// <summary>
	/// 赋值回调指针
	/// </summary>
	/// <param name="self"></param>
	/// <param name="pNotify"></param>
	internal unsafe static void COnlineServiceCallbackImpl_SS_SetCallback(COnlineServiceSSCalllbackImpl* self, IOnlineServiceNotifySS pNotify)
	{
		// Replaces the target of the handle already in the slot instead of allocating a new one,
		// so the slot must hold a live handle. Passing null makes later callbacks on this object
		// skip their listener.
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		gchandle.Target = pNotify;
	}

	/// <summary>
	/// 开始的回调函数
	/// </summary>
	/// <param name="self"></param>
	/// <param name="pAlbumInfo"></param>
	internal unsafe static void COnlineServiceSSCalllbackImpl_Started(COnlineServiceSSCalllbackImpl* self, tagAlbumInfo* pAlbumInfo)
	{
		// Builds the same album copy as the other album handlers, plus URL and CurrentIndex, and
		// then calls OnStarted rather than OnEnumerate.
		if (pAlbumInfo != null)
		{
			System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			if (handle.Target != null)
			{
				// A fresh OnlineAlbumProperty is built on each call, so the listener may keep the
				// reference without the next callback overwriting it.
				OnlineAlbumProperty onlineAlbumProperty = new OnlineAlbumProperty();
				std.wstring* name = (std.wstring*)((long)pAlbumInfo + 12L);
				if (!StringEmpty(name))
				{
					onlineAlbumProperty.Name = new string((char*)StringCStr(name));
				}
				else
				{
					onlineAlbumProperty.Name = "";
				}
				std.wstring* thumbnailPath = (std.wstring*)((long)pAlbumInfo + 68L);
				if (!StringEmpty(thumbnailPath))
				{
					onlineAlbumProperty.ThumbnailPath = new string((char*)StringCStr(thumbnailPath));
				}
				else
				{
					onlineAlbumProperty.ThumbnailPath = "";
				}
				std.wstring* lastUpdateTime = (std.wstring*)((long)pAlbumInfo + 96L);
				if (!StringEmpty(lastUpdateTime))
				{
					onlineAlbumProperty.LastUpdateTime = new string((char*)StringCStr(lastUpdateTime));
				}
				else
				{
					onlineAlbumProperty.LastUpdateTime = "";
				}
				std.wstring* url = (std.wstring*)((long)pAlbumInfo + 40L);
				if (!StringEmpty(url))
				{
					onlineAlbumProperty.URL = new string((char*)StringCStr(url));
				}
				else
				{
					onlineAlbumProperty.URL = "";
				}
				std.wstring* htmlUrl = (std.wstring*)((long)pAlbumInfo + 152L);
				if (!StringEmpty(htmlUrl))
				{
					onlineAlbumProperty.HtmlURL = new string((char*)StringCStr(htmlUrl));
				}
				else
				{
					onlineAlbumProperty.HtmlURL = "";
				}
				onlineAlbumProperty.Count = *((int*)((long)pAlbumInfo + 4L));
				onlineAlbumProperty.Public = *(sbyte*)pAlbumInfo != 0;
				onlineAlbumProperty.Type = (ServiceType)(*((int*)((long)pAlbumInfo + 180L)));
				onlineAlbumProperty.ThumbnailDownloaded = *((sbyte*)((long)pAlbumInfo + 212L)) != 0;
				onlineAlbumProperty.LoadType = (AlbumLoadType)(*((int*)((long)pAlbumInfo + 216L)));
				onlineAlbumProperty.ServiceID = *((int*)((long)pAlbumInfo + 220L));
				// CurrentIndex comes from offset 224, past ServiceID at 220; it is the last field
				// this handler reads.
				onlineAlbumProperty.CurrentIndex = *((int*)((long)pAlbumInfo + 224L));
				// The target is cast to IOnlineServiceNotifySS, so the handle on this object must
				// have been given that interface, for example through
				// COnlineServiceCallbackImpl_SS_SetCallback.
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
				((IOnlineServiceNotifySS)gchandle.Target).OnStarted(onlineAlbumProperty);
			}
		}
	}

	/// <summary>
	/// 单个文件操作后的回调函数
	/// </summary>
	/// <param name="self"></param>
	/// <param name="pContentInfo"></param>
	internal unsafe static void COnlineServiceSSCalllbackImpl_Enumrate(COnlineServiceSSCalllbackImpl* self, tagAlbumContentInfo* pContentInfo)
	{
		if (pContentInfo != null)
		{
			System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			if (handle.Target != null)
			{
				OnlineFileProperty onlineFileProperty = new OnlineFileProperty();
				std.wstring* localFilePath = (std.wstring*)((long)pContentInfo + 88L);
				if (!StringEmpty(localFilePath))
				{
					onlineFileProperty.LocalFilePath = new string((char*)StringCStr(localFilePath));
				}
				else
				{
					onlineFileProperty.LocalFilePath = "";
				}
				std.wstring* fileUrl = (std.wstring*)((long)pContentInfo + 116L);
				if (!StringEmpty(fileUrl))
				{
					onlineFileProperty.FileUrl = new string((char*)StringCStr(fileUrl));
				}
				else
				{
					onlineFileProperty.FileUrl = "";
				}
				std.wstring* openDatetime = (std.wstring*)((long)pContentInfo + 32L);
				if (!StringEmpty(openDatetime))
				{
					onlineFileProperty.OpenDatetime = new string((char*)StringCStr(openDatetime));
				}
				else
				{
					onlineFileProperty.OpenDatetime = "";
				}
				std.wstring* updateDatetime = (std.wstring*)((long)pContentInfo + 60L);
				if (!StringEmpty(updateDatetime))
				{
					onlineFileProperty.UpdateDatetime = new string((char*)StringCStr(updateDatetime));
				}
				else
				{
					onlineFileProperty.UpdateDatetime = "";
				}
				std.wstring* fileName = (std.wstring*)((long)pContentInfo + 4L);
				if (!StringEmpty(fileName))
				{
					onlineFileProperty.FileName = new string((char*)StringCStr(fileName));
				}
				else
				{
					onlineFileProperty.FileName = "";
				}
				onlineFileProperty.CurrentIndex = *(int*)pContentInfo;
				onlineFileProperty.IsFailedDownload = *((byte*)((long)pContentInfo + 144L)) == 0;
				// This is the same content copy as in COnlineServiceCallbackImpl_Enumrate,
				// including FileName, but it is dispatched through IOnlineServiceNotifySS.
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
				((IOnlineServiceNotifySS)gchandle.Target).OnEnumerate(onlineFileProperty);
			}
		}
	}

	/// <summary>
	/// 操作完成的回调函数
	/// </summary>
	/// <param name="self"></param>
	internal unsafe static void COnlineServiceSSCalllbackImpl_Complete(COnlineServiceSSCalllbackImpl* self)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			// As on the non-SS path, OnCompleted gets null.
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotifySS)gchandle.Target).OnCompleted(null);
		}
	}

	/// <summary>
	/// 错误的回调函数
	/// </summary>
	/// <param name="self"></param>
	/// <param name="errorCode"></param>
	/// <param name="pArgs"></param>
	internal unsafe static void COnlineServiceSSCalllbackImpl_Error(COnlineServiceSSCalllbackImpl* self, int errorCode, IErrorEventArgs pArgs)
	{
		// Works like the other error handlers, passing both arguments through; only the interface
		// cast differs.
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotifySS)gchandle.Target).OnError(errorCode, pArgs);
		}
	}

	/// <summary>
	/// 结束的回调函数
	/// </summary>
	/// <param name="self"></param>
	internal unsafe static void COnlineServiceSSCalllbackImpl_End(COnlineServiceSSCalllbackImpl* self)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotifySS)gchandle.Target).OnEnd();
		}
	}

	/// <summary>
	/// 赋值回调指针
	/// </summary>
	/// <param name="self"></param>
	/// <param name="pNotify"></param>
	internal unsafe static void COnlineAlbumCallbackImpl_SetCallback(COnlineAlbumCallbackImpl* self, IOnlineServiceNotify pNotify)
	{
		// Only the target changes; the handle value stored in the native object stays the same, so
		// no new allocation or free is needed.
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		gchandle.Target = pNotify;
	}

	/// <summary>
	/// 操作完成的回调函数
	/// </summary>
	/// <param name="self"></param>
	internal unsafe static void COnlineAlbumCallbackImpl_Complete(COnlineAlbumCallbackImpl* self)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnCompleted(null);
		}
	}

	/// <summary>
	/// 相册枚举过程中的回调函数。
	/// </summary>
	/// <param name="self"></param>
	/// <param name="pAlbumInfo"></param>
	internal unsafe static void COnlineAlbumCallbackImpl_Album(COnlineAlbumCallbackImpl* self, tagAlbumInfo* pAlbumInfo)
	{
		// Copies URL but not ThumbnailDownloaded and not CurrentIndex, then reports through
		// OnEnumerate rather than OnStarted.
		if (pAlbumInfo != null)
		{
			System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			if (handle.Target != null)
			{
				OnlineAlbumProperty onlineAlbumProperty = new OnlineAlbumProperty();
				std.wstring* name = (std.wstring*)((long)pAlbumInfo + 12L);
				if (!StringEmpty(name))
				{
					onlineAlbumProperty.Name = new string((char*)StringCStr(name));
				}
				else
				{
					onlineAlbumProperty.Name = "";
				}
				std.wstring* url = (std.wstring*)((long)pAlbumInfo + 40L);
				if (!StringEmpty(url))
				{
					onlineAlbumProperty.URL = new string((char*)StringCStr(url));
				}
				else
				{
					onlineAlbumProperty.URL = "";
				}
				std.wstring* thumbnailPath = (std.wstring*)((long)pAlbumInfo + 68L);
				if (!StringEmpty(thumbnailPath))
				{
					onlineAlbumProperty.ThumbnailPath = new string((char*)StringCStr(thumbnailPath));
				}
				else
				{
					onlineAlbumProperty.ThumbnailPath = "";
				}
				std.wstring* lastUpdateTime = (std.wstring*)((long)pAlbumInfo + 96L);
				if (!StringEmpty(lastUpdateTime))
				{
					onlineAlbumProperty.LastUpdateTime = new string((char*)StringCStr(lastUpdateTime));
				}
				else
				{
					onlineAlbumProperty.LastUpdateTime = "";
				}
				std.wstring* htmlUrl = (std.wstring*)((long)pAlbumInfo + 152L);
				if (!StringEmpty(htmlUrl))
				{
					onlineAlbumProperty.HtmlURL = new string((char*)StringCStr(htmlUrl));
				}
				else
				{
					onlineAlbumProperty.HtmlURL = "";
				}
				// Type comes from offset 180 with no range check, as in the other album handlers.
				onlineAlbumProperty.Type = (ServiceType)(*((int*)((long)pAlbumInfo + 180L)));
				onlineAlbumProperty.Count = *((int*)((long)pAlbumInfo + 4L));
				onlineAlbumProperty.Public = *(sbyte*)pAlbumInfo != 0;
				onlineAlbumProperty.LoadType = (AlbumLoadType)(*((int*)((long)pAlbumInfo + 216L)));
				onlineAlbumProperty.ServiceID = *((int*)((long)pAlbumInfo + 220L));
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
				((IOnlineServiceNotify)gchandle.Target).OnEnumerate(onlineAlbumProperty);
			}
		}
	}

	/// <summary>
	/// 错误的回调函数
	/// </summary>
	/// <param name="self"></param>
	/// <param name="errorCode"></param>
	/// <param name="pArgs"></param>
	internal unsafe static void COnlineAlbumCallbackImpl_Error(COnlineAlbumCallbackImpl* self, int errorCode, IErrorEventArgs pArgs)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnError(errorCode, pArgs);
		}
	}

	/// <summary>
	/// 操作被取消的回调函数
	/// </summary>
	/// <param name="self"></param>
	/// <param name="cancelledState"></param>
	internal unsafe static void COnlineAlbumCallbackImpl_Cancelled(COnlineAlbumCallbackImpl* self, OperStateCancelled cancelledState)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnCancelled((OperateStateCancelled)cancelledState);
		}
	}

	/// <summary>
	/// 枚举结束的回调函数
	/// </summary>
	/// <param name="self"></param>
	internal unsafe static void COnlineAlbumCallbackImpl_End(COnlineAlbumCallbackImpl* self)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnEnd();
		}
	}

	/// <summary>
	/// 赋值回调指针
	/// </summary>
	/// <param name="self"></param>
	/// <param name="pNotify"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_SetCallback(COnlineAlbumDownloadCallbackImpl* self, IOnlineServiceNotify pNotify)
	{
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		gchandle.Target = pNotify;
	}

	/// <summary>
	/// 下载开始的回调函数
	/// </summary>
	/// <param name="self"></param>
	/// <param name="pAlbumInfo"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_DownLoad(COnlineAlbumDownloadCallbackImpl* self, tagAlbumInfo* pAlbumInfo)
	{
		// Reads the widest set of album fields of any handler here, a superset of the others,
		// including AlreadyRegistered, and then calls OnStarted.
		if (pAlbumInfo != null)
		{
			System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			if (handle.Target != null)
			{
				OnlineAlbumProperty onlineAlbumProperty = new OnlineAlbumProperty();
				std.wstring* name = (std.wstring*)((long)pAlbumInfo + 12L);
				if (!StringEmpty(name))
				{
					onlineAlbumProperty.Name = new string((char*)StringCStr(name));
				}
				else
				{
					onlineAlbumProperty.Name = "";
				}
				std.wstring* thumbnailPath = (std.wstring*)((long)pAlbumInfo + 68L);
				if (!StringEmpty(thumbnailPath))
				{
					onlineAlbumProperty.ThumbnailPath = new string((char*)StringCStr(thumbnailPath));
				}
				else
				{
					onlineAlbumProperty.ThumbnailPath = "";
				}
				std.wstring* lastUpdateTime = (std.wstring*)((long)pAlbumInfo + 96L);
				if (!StringEmpty(lastUpdateTime))
				{
					onlineAlbumProperty.LastUpdateTime = new string((char*)StringCStr(lastUpdateTime));
				}
				else
				{
					onlineAlbumProperty.LastUpdateTime = "";
				}
				std.wstring* url = (std.wstring*)((long)pAlbumInfo + 40L);
				if (!StringEmpty(url))
				{
					onlineAlbumProperty.URL = new string((char*)StringCStr(url));
				}
				else
				{
					onlineAlbumProperty.URL = "";
				}
				std.wstring* htmlUrl = (std.wstring*)((long)pAlbumInfo + 152L);
				if (!StringEmpty(htmlUrl))
				{
					onlineAlbumProperty.HtmlURL = new string((char*)StringCStr(htmlUrl));
				}
				else
				{
					onlineAlbumProperty.HtmlURL = "";
				}
				onlineAlbumProperty.Count = *((int*)((long)pAlbumInfo + 4L));
				onlineAlbumProperty.Public = *(sbyte*)pAlbumInfo != 0;
				onlineAlbumProperty.Type = (ServiceType)(*((int*)((long)pAlbumInfo + 180L)));
				onlineAlbumProperty.ThumbnailDownloaded = *((sbyte*)((long)pAlbumInfo + 212L)) != 0;
				onlineAlbumProperty.LoadType = (AlbumLoadType)(*((int*)((long)pAlbumInfo + 216L)));
				onlineAlbumProperty.ServiceID = *((int*)((long)pAlbumInfo + 220L));
				// Only this handler and COnlineServiceSSCalllbackImpl_Started read CurrentIndex at
				// offset 224.
				onlineAlbumProperty.CurrentIndex = *((int*)((long)pAlbumInfo + 224L));
				// AlreadyRegistered is the byte at offset 2, between Public at 0 and Count at 4;
				// any non-zero value counts as true.
				onlineAlbumProperty.AlreadyRegistered = *((sbyte*)((long)pAlbumInfo + 2L)) != 0;
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
				((IOnlineServiceNotify)gchandle.Target).OnStarted(onlineAlbumProperty);
			}
		}
	}

	/// <summary>
	/// 下载过程中的回调函数。
	/// </summary>
	/// <param name="self"></param>
	/// <param name="progressValue"></param>
	/// <param name="progressTotal"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_Progress(COnlineAlbumDownloadCallbackImpl* self, int progressValue, int progressTotal)
	{
		// progressValue and progressTotal pass through unchanged; no ratio is computed, so a total
		// of zero needs no handling here.
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnProgress(progressValue, progressTotal);
		}
	}

	/// <summary>
	/// 文件枚举过程中的回调函数。
	/// </summary>
	/// <param name="self"></param>
	/// <param name="pContentInfo"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_Enumeration(COnlineAlbumDownloadCallbackImpl* self, tagAlbumContentInfo* pContentInfo)
	{
		// Unlike the other content handlers, this one does not copy FileName, so a listener cannot
		// rely on that property being set from this callback.
		if (pContentInfo != null)
		{
			System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			if (handle.Target != null)
			{
				OnlineFileProperty onlineFileProperty = new OnlineFileProperty();
				std.wstring* localFilePath = (std.wstring*)((long)pContentInfo + 88L);
				if (!StringEmpty(localFilePath))
				{
					onlineFileProperty.LocalFilePath = new string((char*)StringCStr(localFilePath));
				}
				else
				{
					onlineFileProperty.LocalFilePath = "";
				}
				std.wstring* fileUrl = (std.wstring*)((long)pContentInfo + 116L);
				if (!StringEmpty(fileUrl))
				{
					onlineFileProperty.FileUrl = new string((char*)StringCStr(fileUrl));
				}
				else
				{
					onlineFileProperty.FileUrl = "";
				}
				std.wstring* openDatetime = (std.wstring*)((long)pContentInfo + 32L);
				if (!StringEmpty(openDatetime))
				{
					onlineFileProperty.OpenDatetime = new string((char*)StringCStr(openDatetime));
				}
				else
				{
					onlineFileProperty.OpenDatetime = "";
				}
				std.wstring* updateDatetime = (std.wstring*)((long)pContentInfo + 60L);
				if (!StringEmpty(updateDatetime))
				{
					onlineFileProperty.UpdateDatetime = new string((char*)StringCStr(updateDatetime));
				}
				else
				{
					onlineFileProperty.UpdateDatetime = "";
				}
				// CurrentIndex is still read from offset 0 even though FileName at offset 4 is not
				// copied.
				onlineFileProperty.CurrentIndex = *(int*)pContentInfo;
				onlineFileProperty.IsFailedDownload = *((byte*)((long)pContentInfo + 144L)) == 0;
				System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
				((IOnlineServiceNotify)gchandle.Target).OnEnumerate(onlineFileProperty);
			}
		}
	}

	/// <summary>
	/// 操作被取消的回调函数。
	/// </summary>
	/// <param name="self"></param>
	/// <param name="cancelledState"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_Cancelled(COnlineAlbumDownloadCallbackImpl* self, OperStateCancelled cancelledState)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			// The same numeric enum conversion as in the other Cancelled handlers applies here.
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnCancelled((OperateStateCancelled)cancelledState);
		}
	}

	/// <summary>
	/// 错误的回调函数。
	/// </summary>
	/// <param name="self"></param>
	/// <param name="errorCode"></param>
	/// <param name="pArgs"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_Error(COnlineAlbumDownloadCallbackImpl* self, int errorCode, IErrorEventArgs pArgs)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnError(errorCode, pArgs);
		}
	}

	/// <summary>
	/// 操作完成。
	/// </summary>
	/// <param name="self"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_Complete(COnlineAlbumDownloadCallbackImpl* self)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			// OnCompleted receives null here, as in every Complete handler in this file.
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnCompleted(null);
		}
	}

	/// <summary>
	/// 结束的回调函数。
	/// </summary>
	/// <param name="self"></param>
	internal unsafe static void COnlineAlbumDownloadCallbackImpl_End(COnlineAlbumDownloadCallbackImpl* self)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
		if (handle.Target != null)
		{
			System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)((long)self + 4L));
			((IOnlineServiceNotify)gchandle.Target).OnEnd();
		}
	}

	/// <summary>
	/// 复制IOnlineServiceNotify指针
	/// </summary>
	/// <param name="self"></param>
	/// <param name="t"></param>
	/// <returns>self</returns>
	internal unsafe static ServiceNotifyGcRoot* COnlineAlbumCallbackImpl_tor(ServiceNotifyGcRoot* self, IOnlineServiceNotify t)
	{
		// GCHandle.Alloc with no type argument creates a normal handle. It keeps t reachable for
		// the garbage collector until Free is called, though the object is not pinned and may
		// move.
		IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(int*)self = (int)value.ToPointer();
		// Only the low 32 bits of the handle's IntPtr were written into the first four bytes of
		// self, and every reader here rebuilds the handle from those 32 bits with new IntPtr(int).
		return self;
	}

	/// <summary>
	/// Copies the listener from r into self by setting the target of self's existing handle.
	/// Afterwards the two slots hold different handles to the same object, and freeing one leaves
	/// the other valid.
	/// </summary>
	internal unsafe static ServiceNotifyGcRoot* COnlineAlbumCallbackImpl__op_ref(ServiceNotifyGcRoot* self, ServiceNotifyGcRoot* r)
	{
		System.Runtime.InteropServices.GCHandle source = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)r);
		// If r's handle has a null target, self's target becomes null as well.
		IOnlineServiceNotify target = (IOnlineServiceNotify)source.Target;
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)self);
		// Assigning the target leaves self's handle value unchanged, so any native copy of that
		// value keeps working.
		gchandle.Target = target;
		return self;
	}

	/// <summary>
	/// 获取IOnlineServiceNotify指针
	/// </summary>
	/// <param name="self"></param>
	/// <returns>IOnlineServiceNotify指针</returns>
	internal unsafe static IOnlineServiceNotify COnlineAlbumCallbackImpl_Get(ServiceNotifyGcRoot* self)
	{
		// Returns the current target. It is null when the handle was allocated with null or later
		// cleared, and the cast throws if the target is not an IOnlineServiceNotify.
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)self);
		return (IOnlineServiceNotify)gchandle.Target;
	}

	/// <summary>
	/// 获取IOnlineServiceNotify指针
	/// </summary>
	/// <param name="self"></param>
	/// <returns>IOnlineServiceNotify指针</returns>
	internal unsafe static IOnlineServiceNotify COnlineAlbumDownloadCallbackImpl_Get(ServiceNotifyGcRoot* self)
	{
		// Same body as COnlineAlbumCallbackImpl_Get, applied to a ServiceNotifyGcRoot slot.
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)self);
		return (IOnlineServiceNotify)gchandle.Target;
	}

	/// <summary>
	/// 复制指针
	/// </summary>
	/// <param name="self"></param>
	/// <param name="t"></param>
	/// <returns>self</returns>
	internal unsafe static ServiceNotifySSGcRoot* COnlineServiceCallbackImpl_tor(ServiceNotifySSGcRoot* self, IOnlineServiceNotifySS t)
	{
		// Allocates a normal handle for the IOnlineServiceNotifySS listener and stores its low 32
		// bits in the slot, just as COnlineAlbumCallbackImpl_tor does for the other interface.
		IntPtr value = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(int*)self = (int)value.ToPointer();
		return self;
	}

	/// <summary>
	/// DebuggerStepThrough makes the debugger step over this method instead of into it.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void COnlineServiceCallbackImpl__dtor(ServiceNotifySSGcRoot* self)
	{
		// Free releases the handle so the listener can be collected. The slot is then set to zero,
		// so it no longer holds the freed value, and any later conversion of that slot throws.
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)self);
		gchandle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// 复制IOnlineServiceNotifySS指针
	/// </summary>
	/// <param name="self"></param>
	/// <param name="t"></param>
	/// <returns>self</returns>
	[DebuggerStepThrough]
	internal unsafe static ServiceNotifySSGcRoot* COnlineServiceCallbackImpl__op_ref(ServiceNotifySSGcRoot* self, IOnlineServiceNotifySS t)
	{
		// Unlike COnlineAlbumCallbackImpl__op_ref, this overload takes the listener itself rather
		// than another GcRoot and reuses the existing handle, so the slot must not have been
		// cleared by _dtor first.
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)new IntPtr(*(int*)self);
		gchandle.Target = t;
		return self;
	}
}
