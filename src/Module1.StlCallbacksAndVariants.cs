/*
 * Native-layout helpers for copying, iterating, constructing and destroying wide strings (28-byte
 * elements), FileProperty records (328-byte elements) and MediaStorge records (16-byte elements),
 * plus COM VARIANT wrappers and MFC/CRT error mapping. Vector iterators are read as a container
 * word at offset 0 and an element pointer at offset 4, and vectors as begin and end pointers at
 * offsets 12 and 16. The callback adapters reach a managed IOnlineServiceNotify through a GCHandle
 * whose value is read from offset 4 of the native callback object. They copy native album records
 * into OnlineAlbumProperty objects before forwarding them. HRESULT failures go through AtlThrow,
 * and CRT error codes go through AfxThrow helpers.
 */
using ATL;
using Microsoft.VisualC;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using std;
using Bravenia.Model;
using Bravenia.Utility;

internal partial class Module1
{
	/// <summary>
	/// Copy-constructs *_Val into the storage at _Ptr, and a null _Ptr does nothing. The
	/// constructed flag stays false only when StringCopyConstruct throws, and in that case the
	/// finally block passes the storage to the two-argument delete overload.
	/// </summary>
	internal unsafe static void ConstructString(wstring* _Ptr, wstring* _Val)
	{
		wstring* target = _Ptr;
		void* place = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			StringCopyConstruct(_Ptr, _Val);
			constructed = true;
		}
		finally
		{
			// Runs during exception unwinding as well, so this check alone decides whether the
			// failed placement is handed to delete.
			if (!constructed)
			{
				delete(target, place);
			}
		}
	}

	/// <summary>
	/// Destroys the string in place through StringDestroy and never calls delete, unlike
	/// DeleteString, which can also release the memory.
	/// </summary>
	internal unsafe static void DestroyString(wstring* _Ptr)
	{
		StringDestroy(_Ptr);
	}

	/// <summary>
	/// Uses the same placement copy-construct pattern as ConstructString, for one FileProperty
	/// record.
	/// </summary>
	internal unsafe static void ConstructFileProperty(FileProperty* _Ptr, FileProperty* _Val)
	{
		FileProperty* target = _Ptr;
		void* place = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			FilePropertyCopyConstruct(_Ptr, _Val);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(target, place);
			}
		}
	}

	internal unsafe static void DestroyFileProperty(FileProperty* _Ptr)
	{
		FilePropertyDestroy(_Ptr);
	}

	/// <summary>
	/// Always runs the destructor. Bit 0 of flags decides whether the memory is also released:
	/// flags 1 destroys and deletes, flags 0 only destroys. Self is returned in both cases.
	/// </summary>
	internal unsafe static void* DeleteMediaStorge(MediaStorge* self, uint flags)
	{
		MediaStorgeDestroy(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}

	internal unsafe static void* DeleteString(wstring* self, uint flags)
	{
		StringDestroy(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}

	internal unsafe static void* DeleteFileProperty(FileProperty* self, uint flags)
	{
		FilePropertyDestroy(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}

	/// <summary>
	/// Returns the raw element pointer stored at offset 4 of the iterator without any container
	/// check. The tag parameter only selects this overload.
	/// </summary>
	internal unsafe static FileProperty* CheckedFilePropertyIterator(FilePropertyVectorIterator* _It, _Different_checked_iterator_base_type_tag __unnamed001)
	{
		return *(FileProperty**)((nint)_It + 4);
	}

	/// <summary>
	/// Copies 16-byte records backward from the end of the range, so a destination that overlaps
	/// the source further right is read before it is overwritten. Example: with _Last = _First + 32
	/// and _Dest = D, it writes D-16 and then D-32 and returns D-32.
	/// </summary>
	internal unsafe static MediaStorge* CopyBackwardMediaStorge(MediaStorge* _First, MediaStorge* _Last, MediaStorge* _Dest, forward_iterator_tag __unnamed003, _Nonscalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		while (_First != _Last)
		{
			// _Last and _Dest point one past their ranges, so both step back before each copy.
			_Last = (MediaStorge*)((nint)_Last - 16);
			_Dest = (MediaStorge*)((nint)_Dest - 16);
			*(int*)_Dest = *(int*)_Last;
			// The int at offset 0 is copied raw, while the three pointer members at offsets 4, 8
			// and 12 go through their assign helpers rather than a byte copy.
			MediaStoragePtrAssign((MediaStoragePtr*)((nint)_Dest + 4), (MediaStoragePtr*)((nint)_Last + 4));
			MediaListPtrAssign((MediaListPtr*)((nint)_Dest + 8), (MediaListPtr*)((nint)_Last + 8));
			MediaListPtrAssign((MediaListPtr*)((nint)_Dest + 12), (MediaListPtr*)((nint)_Last + 12));
		}
		return _Dest;
	}

	/// <summary>
	/// Both iterators must carry the same non-zero container word at offset 0, or
	/// _invalid_parameter_noinfo is called. The result is then true when the element pointers at
	/// offset 4 differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringIteratorNotEqual(StringVectorIterator* self, StringVectorIterator* _Right)
	{
		uint container = (uint)(*(int*)self);
		int hasContainer;
		if (container == 0u)
		{
			hasContainer = 0;
		}
		else
		{
			hasContainer = 1;
		}
		// A zero container word means the iterator is not attached to any vector, so comparing it
		// with another iterator is reported as an invalid parameter.
		if ((byte)hasContainer == 0 || (byte)(((int)container == *(int*)_Right) ? 1 : 0) == 0)
		{
			_invalid_parameter_noinfo();
		}
		return (byte)((byte)((*(int*)((nint)self + 4) == *(int*)((nint)_Right + 4)) ? 1 : 0) == 0 ? 1 : 0) != 0;
	}

	/// <summary>
	/// Performs the same container check and inverted pointer comparison as StringIteratorNotEqual,
	/// for FileProperty vector iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FilePropertyIteratorNotEqual(FilePropertyVectorIterator* self, FilePropertyVectorIterator* _Right)
	{
		uint container = (uint)(*(int*)self);
		int hasContainer;
		if (container == 0u)
		{
			hasContainer = 0;
		}
		else
		{
			hasContainer = 1;
		}
		if ((byte)hasContainer == 0 || (byte)(((int)container == *(int*)_Right) ? 1 : 0) == 0)
		{
			_invalid_parameter_noinfo();
		}
		return (byte)((byte)((*(int*)((nint)self + 4) == *(int*)((nint)_Right + 4)) ? 1 : 0) == 0 ? 1 : 0) != 0;
	}

	/// <summary>
	/// Performs the same container check as StringIteratorNotEqual but returns true when the
	/// element pointers at offset 4 are equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringIteratorEqual(StringVectorIterator* self, StringVectorIterator* _Right)
	{
		uint container = (uint)(*(int*)self);
		int hasContainer;
		if (container == 0u)
		{
			hasContainer = 0;
		}
		else
		{
			hasContainer = 1;
		}
		if ((byte)hasContainer == 0 || (byte)(((int)container == *(int*)_Right) ? 1 : 0) == 0)
		{
			_invalid_parameter_noinfo();
		}
		return (byte)((*(int*)((nint)self + 4) == *(int*)((nint)_Right + 4)) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Mirrors StringIteratorEqual for FileProperty vector iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FilePropertyIteratorEqual(FilePropertyVectorIterator* self, FilePropertyVectorIterator* _Right)
	{
		uint container = (uint)(*(int*)self);
		int hasContainer;
		if (container == 0u)
		{
			hasContainer = 0;
		}
		else
		{
			hasContainer = 1;
		}
		if ((byte)hasContainer == 0 || (byte)(((int)container == *(int*)_Right) ? 1 : 0) == 0)
		{
			_invalid_parameter_noinfo();
		}
		return (byte)((*(int*)((nint)self + 4) == *(int*)((nint)_Right + 4)) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Assigns each 28-byte string in [_First, _Last) onto the destination and returns the
	/// destination end, which is computed before the loop. Example: _First=1000, _Last=1056 gives 2
	/// elements, so _Dest=2000 returns 2056.
	/// </summary>
	internal unsafe static wstring* CopyString(wstring* _First, wstring* _Last, wstring* _Dest)
	{
		wstring* result = (wstring*)(((nint)_Last - (nint)_First) / 28 * 28 + (nint)_Dest);
		wstring* current = _First;
		if (_First != _Last)
		{
			// Source and destination are walked with one cursor by keeping their byte distance
			// fixed, so each step assigns to current + offset.
			wstring* offset = (wstring*)((nint)_Dest - (nint)_First);
			// A do-while loop is only correct because the enclosing check guarantees at least one
			// element.
			do
			{
				StringAssign((wstring*)((nint)offset + (nint)current), current);
				current = (wstring*)((nint)current + 28);
			}
			while (current != _Last);
		}
		return result;
	}

	/// <summary>
	/// Follows the same scheme as the string CopyString with 328-byte records. Example: a 984-byte
	/// source range is 3 records, so the result is _Dest + 984.
	/// </summary>
	internal unsafe static FileProperty* CopyFileProperty(FileProperty* _First, FileProperty* _Last, FileProperty* _Dest)
	{
		FileProperty* result = (FileProperty*)(((nint)_Last - (nint)_First) / 328 * 328 + (nint)_Dest);
		FileProperty* current = _First;
		if (_First != _Last)
		{
			FileProperty* offset = (FileProperty*)((nint)_Dest - (nint)_First);
			do
			{
				FilePropertyAssign((FileProperty*)((nint)offset + (nint)current), current);
				current = (FileProperty*)((nint)current + 328);
			}
			while (current != _Last);
		}
		return result;
	}

	/// <summary>
	/// Has the same body as the untagged CopyString. The iterator tags only steer overload choice.
	/// </summary>
	internal unsafe static wstring* CopyString(wstring* _First, wstring* _Last, wstring* _Dest, random_access_iterator_tag __unnamed003, _Nonscalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		wstring* result = (wstring*)(((nint)_Last - (nint)_First) / 28 * 28 + (nint)_Dest);
		wstring* current = _First;
		if (_First != _Last)
		{
			wstring* offset = (wstring*)((nint)_Dest - (nint)_First);
			do
			{
				StringAssign((wstring*)((nint)offset + (nint)current), current);
				current = (wstring*)((nint)current + 28);
			}
			while (current != _Last);
		}
		return result;
	}

	/// <summary>
	/// Has the same body as the untagged CopyFileProperty, selected by its tag parameters.
	/// </summary>
	internal unsafe static FileProperty* CopyFileProperty(FileProperty* _First, FileProperty* _Last, FileProperty* _Dest, random_access_iterator_tag __unnamed003, _Nonscalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		FileProperty* result = (FileProperty*)(((nint)_Last - (nint)_First) / 328 * 328 + (nint)_Dest);
		FileProperty* current = _First;
		if (_First != _Last)
		{
			FileProperty* offset = (FileProperty*)((nint)_Dest - (nint)_First);
			do
			{
				FilePropertyAssign((FileProperty*)((nint)offset + (nint)current), current);
				current = (FileProperty*)((nint)current + 328);
			}
			while (current != _Last);
		}
		return result;
	}

	/// <summary>
	/// Strips an iterator down to the element pointer at offset 4, with no validation of the
	/// container word.
	/// </summary>
	internal unsafe static wstring* UncheckedStringIterator(StringVectorIterator* _It)
	{
		return *(wstring**)((nint)_It + 4);
	}

	/// <summary>
	/// Returns an empty tag value whose type alone selects the non-scalar copy overloads.
	/// </summary>
	internal unsafe static _Nonscalar_ptr_iterator_tag StringPointerCategory(StringVectorIterator* self, wstring** pointer)
	{
		return default(_Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Advances source and destination together and returns the destination end. An empty range
	/// returns _Dest unchanged.
	/// </summary>
	internal unsafe static wstring* CopyString(wstring* _First, wstring* _Last, wstring* _Dest, forward_iterator_tag __unnamed003, _Nonscalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		while (_First != _Last)
		{
			StringAssign(_Dest, _First);
			_Dest = (wstring*)((nint)_Dest + 28);
			_First = (wstring*)((nint)_First + 28);
		}
		return _Dest;
	}

	/// <summary>
	/// Forward element-by-element copy for 328-byte FileProperty records, returning the destination
	/// end.
	/// </summary>
	internal unsafe static FileProperty* CopyFileProperty(FileProperty* _First, FileProperty* _Last, FileProperty* _Dest, forward_iterator_tag __unnamed003, _Nonscalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		while (_First != _Last)
		{
			FilePropertyAssign(_Dest, _First);
			_Dest = (FileProperty*)((nint)_Dest + 328);
			_First = (FileProperty*)((nint)_First + 328);
		}
		return _Dest;
	}

	/// <summary>
	/// Reads the same offset-4 element pointer as UncheckedStringIterator. The tag only
	/// distinguishes the overload.
	/// </summary>
	internal unsafe static wstring* CheckedStringIterator(StringVectorIterator* _It, _Different_checked_iterator_base_type_tag __unnamed001)
	{
		return *(wstring**)((nint)_It + 4);
	}

	internal unsafe static wstring* StringIteratorPointer(StringVectorIterator* self)
	{
		return *(wstring**)((nint)self + 4);
	}

	internal unsafe static IAtlStringMgr* GetStringManager()
	{
		return AfxGetStringManager();
	}

	/// <summary>
	/// The content-notify handlers ignore their arguments and report 0.
	/// </summary>
	internal unsafe static int ContentsNotifyOnBegin(OnlineAlbumContentsNotify* self)
	{
		return 0;
	}

	internal unsafe static int ContentsNotifyOnEnd(OnlineAlbumContentsNotify* self)
	{
		return 0;
	}

	internal unsafe static int ContentsNotifyOnSender(OnlineAlbumContentsNotify* self, _GUID* riid, IUnknown* pSender)
	{
		return 0;
	}

	internal unsafe static int ContentsNotifyOnElement(OnlineAlbumContentsNotify* self, _GUID* riid, IUnknown* pElement)
	{
		return 0;
	}

	internal unsafe static int ContentsNotifyOnError(OnlineAlbumContentsNotify* self, int errorCode)
	{
		return 0;
	}

	internal unsafe static int ContentsNotifyOnProgress(OnlineAlbumContentsNotify* self, int progressValue, int progressTotal)
	{
		return 0;
	}

	/// <summary>
	/// Allocates a GCHandle with a null target and stores it in the first word of self.
	/// GcRootAssign and GcRootDestroy rebuild the handle from that word, so this must run first.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ServiceNotifyGcRoot* GcRootConstruct(ServiceNotifyGcRoot* self)
	{
		GCHandle gCHandle = GCHandle.Alloc(null);
		*(void**)self = GCHandle.ToIntPtr(gCHandle).ToPointer();
		return self;
	}

	[DebuggerStepThrough]
	internal unsafe static void GcRootDestroy(ServiceNotifyGcRoot* self)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)self);
		gCHandle.Free();
		*(int*)self = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static ServiceNotifyGcRoot* GcRootAssign(ServiceNotifyGcRoot* self, IOnlineServiceNotify t)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)self);
		gCHandle.Target = t;
		return self;
	}

	/// <summary>
	/// The album-notify handlers ignore their arguments and report 0.
	/// </summary>
	internal unsafe static int AlbumNotifyOnBegin(OnlineAlbumNotify* self)
	{
		return 0;
	}

	internal unsafe static int AlbumNotifyOnEnd(OnlineAlbumNotify* self)
	{
		return 0;
	}

	internal unsafe static int AlbumNotifyOnSender(OnlineAlbumNotify* self, _GUID* riid, IUnknown* pSender)
	{
		return 0;
	}

	internal unsafe static int AlbumNotifyOnElement(OnlineAlbumNotify* self, _GUID* riid, IUnknown* pElement)
	{
		return 0;
	}

	internal unsafe static int AlbumNotifyOnError(OnlineAlbumNotify* self, int errorCode)
	{
		return 0;
	}

	internal unsafe static int AlbumNotifyOnProgress(OnlineAlbumNotify* self, int progressValue, int progressTotal)
	{
		return 0;
	}

	/// <summary>
	/// Accepts album info and cancellation notices without acting on them.
	/// </summary>
	internal unsafe static void OnlineCallbackOnAlbumInfo(IOnlineCallback* self, tagAlbumInfo* info)
	{
	}

	internal unsafe static void OnlineCallbackOnCancelled(IOnlineCallback* self, OperStateCancelled state)
	{
	}

	/// <summary>
	/// Retargets the existing handle at offset 4 and always returns true. Passing null makes the
	/// On* forwarders below skip their calls.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CallbackSetNotify(COnlineServiceCallbackImpl* self, IOnlineServiceNotify pNotify)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 4));
		gCHandle.Target = pNotify;
		return true;
	}

	/// <summary>
	/// Forwards OnBegin only when a notify target is set, and does nothing otherwise.
	/// </summary>
	internal unsafe static void CallbackOnBegin(COnlineServiceCallbackImpl* self)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 4));
		if (gCHandle.Target != null)
		{
			GCHandle gCHandle2 = (GCHandle)new IntPtr(*(int*)((nint)self + 4));
			((IOnlineServiceNotify)gCHandle2.Target).OnBegin();
		}
	}

	/// <summary>
	/// Does nothing for a null pDwInfo or an unset target. Otherwise it copies string fields at
	/// offsets 12, 68, 96, 40 and 152 and scalar fields at fixed offsets into a new
	/// OnlineAlbumProperty, then passes it to OnStarted.
	/// </summary>
	internal unsafe static void CallbackOnStarted(COnlineServiceCallbackImpl* self, tagAlbumInfo* pDwInfo)
	{
		if (pDwInfo != null)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 4));
			if (gCHandle.Target != null)
			{
				OnlineAlbumProperty onlineAlbumProperty = new OnlineAlbumProperty();
				tagAlbumInfo* field = (tagAlbumInfo*)((nint)pDwInfo + 12);
				// Empty native strings become "" rather than being read through StringCStr.
				if (!StringEmpty((wstring*)field))
				{
					onlineAlbumProperty.Name = new string((char*)StringCStr((wstring*)field));
				}
				else
				{
					onlineAlbumProperty.Name = "";
				}
				field = (tagAlbumInfo*)((nint)pDwInfo + 68);
				if (!StringEmpty((wstring*)field))
				{
					onlineAlbumProperty.ThumbnailPath = new string((char*)StringCStr((wstring*)field));
				}
				else
				{
					onlineAlbumProperty.ThumbnailPath = "";
				}
				field = (tagAlbumInfo*)((nint)pDwInfo + 96);
				if (!StringEmpty((wstring*)field))
				{
					onlineAlbumProperty.LastUpdateTime = new string((char*)StringCStr((wstring*)field));
				}
				else
				{
					onlineAlbumProperty.LastUpdateTime = "";
				}
				field = (tagAlbumInfo*)((nint)pDwInfo + 40);
				if (!StringEmpty((wstring*)field))
				{
					onlineAlbumProperty.URL = new string((char*)StringCStr((wstring*)field));
				}
				else
				{
					onlineAlbumProperty.URL = "";
				}
				field = (tagAlbumInfo*)((nint)pDwInfo + 152);
				if (!StringEmpty((wstring*)field))
				{
					onlineAlbumProperty.HtmlURL = new string((char*)StringCStr((wstring*)field));
				}
				else
				{
					onlineAlbumProperty.HtmlURL = "";
				}
				onlineAlbumProperty.Count = *(int*)((nint)pDwInfo + 4);
				// Bytes at offsets 0, 2 and 212 become booleans, where any non-zero value counts
				// as true.
				onlineAlbumProperty.Public = *(byte*)pDwInfo != 0;
				onlineAlbumProperty.Type = (ServiceType)(*(int*)((nint)pDwInfo + 180));
				onlineAlbumProperty.ThumbnailDownloaded = *(byte*)((nint)pDwInfo + 212) != 0;
				onlineAlbumProperty.LoadType = (AlbumLoadType)(*(int*)((nint)pDwInfo + 216));
				onlineAlbumProperty.ServiceID = *(int*)((nint)pDwInfo + 220);
				onlineAlbumProperty.CurrentIndex = *(int*)((nint)pDwInfo + 224);
				onlineAlbumProperty.AlreadyRegistered = *(byte*)((nint)pDwInfo + 2) != 0;
				GCHandle gCHandle2 = (GCHandle)new IntPtr(*(int*)((nint)self + 4));
				((IOnlineServiceNotify)gCHandle2.Target).OnStarted(onlineAlbumProperty);
			}
		}
	}

	/// <summary>
	/// OnCompleted always receives null here, so no result data is passed to the notify target.
	/// </summary>
	internal unsafe static void CallbackOnCompleted(COnlineServiceCallbackImpl* self)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)((nint)self + 4));
		if (gCHandle.Target != null)
		{
			GCHandle gCHandle2 = (GCHandle)new IntPtr(*(int*)((nint)self + 4));
			((IOnlineServiceNotify)gCHandle2.Target).OnCompleted(null);
		}
	}

	/// <summary>
	/// Only -2147024882, the code SysAllocString failures are recorded with below, maps to a memory
	/// exception. Every other HRESULT is raised as an OLE exception.
	/// </summary>
	internal static void AtlThrow(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	/// <summary>
	/// The body is empty, so the failure paths of ConstructString and ConstructFileProperty release
	/// nothing through it.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* place)
	{
	}

	internal unsafe static void DestroyContainerBaseAux(_Container_base_aux* self)
	{
	}

	/// <summary>
	/// Zeroes the interface pointer, so StreamPtrGet returns null until a value is stored.
	/// </summary>
	internal unsafe static StreamPtr* StreamPtrConstruct(StreamPtr* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static ht* ComPtrConstruct(ht* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Records the owning container pointer in the first word.
	/// </summary>
	internal unsafe static _Aux_cont* ConstructAuxCont(_Aux_cont* self, _Container_base_aux* _Pcont)
	{
		*(_Container_base_aux**)self = _Pcont;
		return self;
	}

	internal unsafe static _Container_base_aux* ConstructContainerBaseAux(_Container_base_aux* self)
	{
		return self;
	}

	/// <summary>
	/// Writes the type tag at offset 0 and the int value at offset 8 without VariantInit, so the
	/// other bytes are left as they were.
	/// </summary>
	internal unsafe static CComVariant* CComVariantConstruct(CComVariant* self, int nSrc, ushort vtSrc)
	{
		*(ushort*)self = vtSrc;
		*(int*)((nint)self + 8) = nSrc;
		return self;
	}

	internal unsafe static IStream* StreamPtrGet(StreamPtr* self)
	{
		return *(IStream**)self;
	}

	/// <summary>
	/// A null pSrc converts the variant in place, with flags 0.
	/// </summary>
	internal unsafe static int CComVariantChangeType(CComVariant* self, ushort vtNew, tagVARIANT* pSrc)
	{
		tagVARIANT* source = pSrc;
		if (pSrc == null)
		{
			source = (tagVARIANT*)self;
		}
		return VariantChangeType((tagVARIANT*)self, source, 0, vtNew);
	}

	internal unsafe static int CComVariantCopy(CComVariant* self, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)self, pSrc);
	}

	/// <summary>
	/// On failure the variant is set to type tag 10 with the HRESULT in its value slot before
	/// AtlThrow raises it.
	/// </summary>
	internal unsafe static void CComVariantInternalCopy(CComVariant* self, tagVARIANT* pSrc)
	{
		int hr = VariantCopy((tagVARIANT*)self, pSrc);
		if (hr < 0)
		{
			*(short*)self = 10;
			*(int*)((nint)self + 8) = hr;
			AtlThrow(hr);
		}
	}

	/// <summary>
	/// The type tag is zeroed first, because VariantCopy clears its destination and must not treat
	/// uninitialized bytes as content.
	/// </summary>
	internal unsafe static CComVariant* CComVariantConstruct(CComVariant* self, tagVARIANT* varSrc)
	{
		*(short*)self = 0;
		int hr = VariantCopy((tagVARIANT*)self, varSrc);
		if (hr < 0)
		{
			*(short*)self = 10;
			*(int*)((nint)self + 8) = hr;
			AtlThrow(hr);
		}
		return self;
	}

	internal unsafe static CComVariant* CComVariantConstruct(CComVariant* self)
	{
		VariantInit((tagVARIANT*)self);
		return self;
	}

	internal unsafe static void CComVariantDestroy(CComVariant* self)
	{
		VariantClear((tagVARIANT*)self);
	}

	internal unsafe static int CComVariantClear(CComVariant* self)
	{
		return VariantClear((tagVARIANT*)self);
	}

	/// <summary>
	/// Clears the old content and stores type tag 8 with a SysAllocString copy at offset 8.
	/// </summary>
	internal unsafe static CComVariant* CComVariantAssignString(CComVariant* self, ushort* lpszSrc)
	{
		VariantClear((tagVARIANT*)self);
		*(short*)self = 8;
		ushort* text = (ushort*)((void*)SysAllocString(lpszSrc));
		*(ushort**)((nint)self + 8) = text;
		// A null source legitimately yields a null string, so only a null result for a non-null
		// source counts as allocation failure.
		if (text == null && lpszSrc != null)
		{
			*(short*)self = 10;
			*(int*)((nint)self + 8) = -2147024882;
			AtlThrow(-2147024882);
		}
		return self;
	}

	/// <summary>
	/// The tag is set to 0 first so VariantClear sees an empty variant instead of uninitialized
	/// memory.
	/// </summary>
	internal unsafe static CComVariant* CComVariantConstruct(CComVariant* self, ushort* lpszSrc)
	{
		*(short*)self = 0;
		VariantClear((tagVARIANT*)self);
		*(short*)self = 8;
		ushort* text = (ushort*)((void*)SysAllocString(lpszSrc));
		*(ushort**)((nint)self + 8) = text;
		if (text == null && lpszSrc != null)
		{
			*(short*)self = 10;
			*(int*)((nint)self + 8) = -2147024882;
			AtlThrow(-2147024882);
		}
		return self;
	}

	internal static int abs(int _X)
	{
		return Math.Abs(_X);
	}

	internal unsafe static int GetObject(void* h, int c, void* pv)
	{
		return GetObjectW(h, c, pv);
	}

	/// <summary>
	/// The memcpy_s result decides the outcome: 0 and 80 return normally, 12 raises a memory
	/// exception, and 22, 34 and any other code raise an invalid-argument exception.
	/// </summary>
	internal unsafe static void CheckedMemcpy(void* _S1, uint _S1max, void* _S2, uint _N)
	{
		int error = memcpy_s(_S1, _S1max, _S2, _N);
		switch (error)
		{
		case 0:
		case 80:
			return;
		case 12:
			AfxThrowMemoryException();
			AfxThrowInvalidArgException();
			break;
		case 22:
		case 34:
			AfxThrowInvalidArgException();
			break;
		}
		AfxThrowInvalidArgException();
	}

	internal unsafe static void* AllocateMemory(uint nBytes)
	{
		return malloc(nBytes);
	}

	/// <summary>
	/// Uses an overflow test that never wraps. Example: tLeft=4294967290 leaves room for 5, so
	/// tRight=10 throws while tRight=5 returns 4294967295.
	/// </summary>
	internal static uint AtlAdd(uint tLeft, uint tRight)
	{
		uint result = 0u;
		if (uint.MaxValue - tLeft >= tRight)
		{
			result = tLeft + tRight;
		}
		else
		{
			AtlThrow(-2147024809);
		}
		return result;
	}

	/// <summary>
	/// User data begins 8 bytes past the node start, after the link header written by SafeAllocate.
	/// </summary>
	internal unsafe static void* GetBufferNodeData(_ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager.CAtlSafeAllocBufferNode* self)
	{
		return (void*)((nint)self + 8);
	}

	/// <summary>
	/// Adds an 8-byte header to the request, with a wraparound check, and returns null if malloc
	/// fails. Otherwise it pushes the node onto the head of the manager's linked list and returns
	/// the address past the header. Example: a request of 100 mallocs 108 bytes and returns node +
	/// 8.
	/// </summary>
	internal unsafe static void* SafeAllocate(_ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* self, uint nRequestedSize)
	{
		uint size = 0u;
		if (uint.MaxValue - nRequestedSize >= 8u)
		{
			size = nRequestedSize + 8u;
		}
		else
		{
			AtlThrow(-2147024809);
		}
		_ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager.CAtlSafeAllocBufferNode* node = (_ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager.CAtlSafeAllocBufferNode*)((void*)malloc(size));
		if (node == null)
		{
			return null;
		}
		*(void**)node = *(void**)self;
		*(void**)self = node;
		return (void*)((nint)node + 8);
	}

	internal unsafe static void FreeMemory(void* p)
	{
		free(p);
	}

	/// <summary>
	/// A zero head word means the manager's node list starts empty.
	/// </summary>
	internal unsafe static _ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* ConstructSafeAllocManager(_ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Performs the exchange on the slot as a 32-bit int.
	/// </summary>
	internal unsafe static void* InterlockedExchangePointer(void** pp, void* pNew)
	{
		return InterlockedExchange((int*)pp, pNew);
	}

	/// <summary>
	/// Uses the same code mapping as CheckedMemcpy, returning the input for 0 and 80.
	/// </summary>
	internal static int AfxCrtErrorCheck(int error)
	{
		switch (error)
		{
		case 0:
		case 80:
			return error;
		case 12:
			AfxThrowMemoryException();
			AfxThrowInvalidArgException();
			return error;
		case 22:
		case 34:
			AfxThrowInvalidArgException();
			return error;
		default:
			AfxThrowInvalidArgException();
			return 0;
		}
	}

	/// <summary>
	/// A non-throwing form of AtlAdd. On overflow it returns -2147024809 and leaves *ptResult
	/// untouched, otherwise it writes the sum and returns 0.
	/// </summary>
	internal unsafe static int AtlAddResult(uint* ptResult, uint tLeft, uint tRight)
	{
		if (uint.MaxValue - tLeft < tRight)
		{
			return -2147024809;
		}
		*(int*)ptResult = (int)(tLeft + tRight);
		return 0;
	}

	internal unsafe static void SwapString(wstring* _Left, wstring* _Right)
	{
		StringSwap(_Left, _Right);
	}

	/// <summary>
	/// Backward copy of 328-byte records, returning the first written destination slot.
	/// </summary>
	internal unsafe static FileProperty* CopyBackwardFileProperty(FileProperty* _First, FileProperty* _Last, FileProperty* _Dest, forward_iterator_tag __unnamed003, _Nonscalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
	{
		while (_First != _Last)
		{
			_Last = (FileProperty*)((nint)_Last - 328);
			_Dest = (FileProperty*)((nint)_Dest - 328);
			FilePropertyAssign(_Dest, _Last);
		}
		return _Dest;
	}

	internal unsafe static FileProperty* FilePropertyIteratorPointer(FilePropertyVectorIterator* self)
	{
		return *(FileProperty**)((nint)self + 4);
	}

	internal unsafe static void IterSwapString(wstring* _Left, wstring* _Right)
	{
		StringSwap(_Left, _Right);
	}

	/// <summary>
	/// Element count is (end - begin) / 328 from offsets 16 and 12, and _Pos at or past it calls
	/// _invalid_parameter_noinfo. Example: 984 bytes gives 3 records, so _Pos 2 returns begin +
	/// 656.
	/// </summary>
	internal unsafe static FileProperty* FilePropertyAt(FilePropertyVector* self, uint _Pos)
	{
		if (_Pos >= (uint)((*(int*)((nint)self + 16) - *(int*)((nint)self + 12)) / 328))
		{
			_invalid_parameter_noinfo();
		}
		return (FileProperty*)((int)(_Pos * 328u) + *(int*)((nint)self + 12));
	}

	/// <summary>
	/// Clears the result's container word first, checks that begin does not exceed end, then
	/// attaches the vector's owner word and the begin pointer.
	/// </summary>
	internal unsafe static StringVectorIterator* StringVectorBegin(StringVector* self, StringVectorIterator* result)
	{
		wstring* first = *(wstring**)((nint)self + 12);
		*(int*)result = 0;
		if ((uint)first > (uint)(*(int*)((nint)self + 16)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = *(int*)self;
		*(wstring**)((nint)result + 4) = first;
		return result;
	}

	/// <summary>
	/// Uses the same validation as StringVectorBegin but places the end pointer in the result.
	/// </summary>
	internal unsafe static StringVectorIterator* StringVectorEnd(StringVector* self, StringVectorIterator* result)
	{
		wstring* last = *(wstring**)((nint)self + 16);
		*(int*)result = 0;
		if ((uint)(*(int*)((nint)self + 12)) > (uint)last)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = *(int*)self;
		*(wstring**)((nint)result + 4) = last;
		return result;
	}
}
