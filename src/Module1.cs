/*
 * Reads and writes 32-bit native object layouts through fixed byte offsets, with every pointer
 * stored as a 4-byte int. It covers GDI+ image, bitmap and graphics wrappers that remember a
 * failing status, a CImage bitmap holder, its four-slot device-context cache and reference-counted
 * GDI+ shutdown. It also covers the vectors, string-keyed red-black map and interface-pointer
 * holders used for media storage, file properties and strings. The vector helpers share one shape:
 * an owner word at 0, allocator at 8, and first, last and end-of-storage pointers at 12, 16 and
 * 20, with element strides of 16, 28 and 328 bytes. Buy sets up storage, Size, At, Begin and End
 * read it, and Tidy destroys the live elements and frees it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ATL;
using std;
using Bravenia.Model;

internal partial class Module1
{
	/// <summary>
	/// Stores a non-Ok status at offset 4 of the graphics object and returns it unchanged. An Ok
	/// status leaves the stored value alone, so a later success does not overwrite an earlier
	/// recorded failure.
	/// </summary>
	internal unsafe static Gdiplus.Status GraphicsSetStatus(Gdiplus.Graphics* self, Gdiplus.Status status)
	{
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)self + 4) = (int)status;
			return status;
		}
		return Gdiplus.Status.Ok;
	}

	/// <summary>
	/// Passes the native image handle kept at offset 4 to GdipGetImagePalette. On failure the
	/// status is also saved at offset 8, the slot that ImageGetLastStatus reads and clears.
	/// </summary>
	internal unsafe static Gdiplus.Status ImageGetPalette(Gdiplus.Image* self, Gdiplus.ColorPalette* palette, int size)
	{
		Gdiplus.Status result;
		Gdiplus.Status status = GdipGetImagePalette(*(int*)((nint)self + 4), palette, size);
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)self + 8) = (int)status;
			result = status;
		}
		else
		{
			result = Gdiplus.Status.Ok;
		}
		return result;
	}

	/// <summary>
	/// Returns the last recorded failure and resets the slot to zero (Ok), so two calls in a row
	/// after one failure return that failure once and then Ok.
	/// </summary>
	internal unsafe static Gdiplus.Status ImageGetLastStatus(Gdiplus.Image* self)
	{
		int result = *(int*)((nint)self + 8);
		*(int*)((nint)self + 8) = 0;
		return (Gdiplus.Status)result;
	}

	/// <summary>
	/// Only overwrites the handle at offset 4; any image previously held there is not released by
	/// this method.
	/// </summary>
	internal unsafe static void ImageSetNativeImage(Gdiplus.Image* self, Gdiplus.GpImage* nativeImage)
	{
		*(int*)((nint)self + 4) = (int)nativeImage;
	}

	/// <summary>
	/// Locks the native bitmap held at offset 4 through GdipBitmapLockBits, which fills
	/// lockedBitmapData, and records any failure at offset 8 like the image helpers. A successful
	/// lock is paired with BitmapUnlockBits on the same BitmapData.
	/// </summary>
	internal unsafe static Gdiplus.Status BitmapLockBits(Gdiplus.Bitmap* self, Gdiplus.Rect* rect, uint flags, int format, Gdiplus.BitmapData* lockedBitmapData)
	{
		Gdiplus.Status result;
		Gdiplus.Status status = GdipBitmapLockBits(*(int*)((nint)self + 4), rect, flags, format, lockedBitmapData);
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)self + 8) = (int)status;
			result = status;
		}
		else
		{
			result = Gdiplus.Status.Ok;
		}
		return result;
	}

	/// <summary>
	/// Releases a lock taken by BitmapLockBits on the same native bitmap, recording any failure at
	/// offset 8.
	/// </summary>
	internal unsafe static Gdiplus.Status BitmapUnlockBits(Gdiplus.Bitmap* self, Gdiplus.BitmapData* lockedBitmapData)
	{
		Gdiplus.Status result;
		Gdiplus.Status status = GdipBitmapUnlockBits(*(int*)((nint)self + 4), lockedBitmapData);
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)self + 8) = (int)status;
			result = status;
		}
		else
		{
			result = Gdiplus.Status.Ok;
		}
		return result;
	}

	internal static int CImageComputePitch(int nWidth, int nBPP)
	{
		// Row stride in bytes: bits per row are rounded up to a whole 32-bit word, so every row
		// starts on a 4-byte boundary. For example, width 10 at 24 bits per pixel gives 240 bits,
		// (240 + 31) / 32 = 8 words, which is 32 bytes rather than 30.
		return ((nWidth * nBPP + 31) / 32) * 4;
	}

	/// <summary>
	/// Works under the critical section at offset 4. The startup token at offset 0 goes to
	/// GdiplusShutdown only when non-zero and is then cleared, so repeated calls shut GDI+ down at
	/// most once per token.
	/// </summary>
	internal unsafe static void CInitGDIPlusReleaseGDIPlus(ATL.CImage.CInitGDIPlus* self)
	{
		uint ulToken;
		_RTL_CRITICAL_SECTION* lpCriticalSection = (_RTL_CRITICAL_SECTION*)((nint)self + 4);
		EnterCriticalSection(lpCriticalSection);
		ulToken = *(uint*)self;
		if (ulToken != 0)
		{
			GdiplusShutdown(ulToken);
		}
		*(int*)self = 0;
		LeaveCriticalSection(lpCriticalSection);
	}

	/// <summary>
	/// Counts live images at offset 28 under the same lock that guards the token, so the increment
	/// cannot interleave with the zero check in CInitGDIPlusDecreaseCImageCount.
	/// </summary>
	internal unsafe static void CInitGDIPlusIncreaseCImageCount(ATL.CImage.CInitGDIPlus* self)
	{
		_RTL_CRITICAL_SECTION* lpCriticalSection = (_RTL_CRITICAL_SECTION*)((nint)self + 4);
		EnterCriticalSection(lpCriticalSection);
		*(int*)((nint)self + 28) = *(int*)((nint)self + 28) + 1;
		LeaveCriticalSection(lpCriticalSection);
	}

	internal unsafe static void CInitGDIPlusDecreaseCImageCount(ATL.CImage.CInitGDIPlus* self)
	{
		_RTL_CRITICAL_SECTION* lpCriticalSection = (_RTL_CRITICAL_SECTION*)((nint)self + 4);
		EnterCriticalSection(lpCriticalSection);
		*(int*)((nint)self + 28) = *(int*)((nint)self + 28) + -1;
		// When the count of live images reaches zero, GDI+ is shut down with the same steps as
		// CInitGDIPlusReleaseGDIPlus.
		if (*(int*)((nint)self + 28) == 0)
		{
			// This thread already owns the critical section. Windows critical sections count
			// recursive entries, so this inner Enter and its Leave simply nest, and the section is
			// released only by the outer Leave below.
			EnterCriticalSection(lpCriticalSection);
			uint ulToken = *(uint*)self;
			if (ulToken != 0)
			{
				GdiplusShutdown(ulToken);
			}
			*(int*)self = 0;
			LeaveCriticalSection(lpCriticalSection);
		}
		LeaveCriticalSection(lpCriticalSection);
	}

	/// <summary>
	/// Scans four cached DC slots in order and takes the first non-null one. Swapping in null
	/// atomically means two threads can never receive the same cached DC.
	/// </summary>
	internal unsafe static HDC__* CDCCacheGetDC(ATL.CImage.CDCCache* self)
	{
		int slot = 0;
		ATL.CImage.CDCCache* entry = self;
		do
		{
			HDC__* hDC = (HDC__*)InterlockedExchange((int*)entry, 0);
			if (hDC != null)
			{
				return hDC;
			}
			slot++;
			entry = (ATL.CImage.CDCCache*)((nint)entry + 4);
		}
		while (slot < 4);
		// Reached when all four slots are empty: a new memory DC compatible with the screen is
		// created, and the caller hands it back through CDCCacheReleaseDC.
		return CreateCompatibleDC(null);
	}

	/// <summary>
	/// Puts hDC into the first slot and carries whatever it displaced on to the next slot, each
	/// swap atomic. Example: with slots holding A, B, C and D, releasing E leaves E, A, B and C,
	/// and D is pushed past the fourth slot.
	/// </summary>
	internal unsafe static void CDCCacheReleaseDC(ATL.CImage.CDCCache* self, HDC__* hDC)
	{
		ATL.CImage.CDCCache* entry = self;
		int slot = 0;
		HDC__* displaced;
		do
		{
			displaced = (HDC__*)InterlockedExchange((int*)entry, (int)hDC);
			if (displaced == null)
			{
				// An empty slot absorbed the carried DC, so nothing further needs shifting.
				return;
			}
			hDC = displaced;
			slot++;
			entry = (ATL.CImage.CDCCache*)((nint)entry + 4);
		}
		while (slot < 4);
		// All four slots were occupied, so the DC pushed out of the last slot is deleted rather
		// than kept.
		DeleteDC(displaced);
	}

	/// <summary>
	/// Stores the bitmap handle at offset 4 first, because CImageUpdateBitmapInfo rereads size,
	/// bits and pitch from the handle held there.
	/// </summary>
	internal unsafe static void CImageAttach(ATL.CImage* self, HBITMAP__* hBitmap, ATL.CImage.DIBOrientation eOrientation)
	{
		*(int*)((nint)self + 4) = (int)hBitmap;
		CImageUpdateBitmapInfo(self, eOrientation);
	}

	internal unsafe static int CImageCreate(ATL.CImage* self, int nWidth, int nHeight, int nBPP, uint dwFlags)
	{
		// Forwards to CImageCreateEx, passing zero for its two extra arguments.
		return CImageCreateEx(self, nWidth, nHeight, nBPP, 0u, 0, dwFlags);
	}

	/// <summary>
	/// Does nothing when no bitmap is held. Otherwise it first resets the cached fields: handle,
	/// bits, width, height, pitch and offset 24 to zero, offset 32 to -1, and the bytes at 28 and
	/// 29. Only then is the GDI object deleted.
	/// </summary>
	internal unsafe static void CImageDestroy(ATL.CImage* self)
	{
		uint hBitmap = (uint)(*(int*)((nint)self + 4));
		if (hBitmap != 0)
		{
			*(int*)((nint)self + 4) = 0;
			*(int*)((nint)self + 8) = 0;
			*(int*)((nint)self + 12) = 0;
			*(int*)((nint)self + 16) = 0;
			*(int*)((nint)self + 24) = 0;
			*(int*)((nint)self + 20) = 0;
			*(int*)((nint)self + 32) = -1;
			*(sbyte*)((nint)self + 29) = 0;
			*(sbyte*)((nint)self + 28) = 0;
			DeleteObject(hBitmap);
		}
	}

	/// <summary>
	/// Clears the same fields as CImageDestroy but never deletes the bitmap, so the returned handle
	/// now belongs to the caller. With nothing attached it returns null and still resets the
	/// fields.
	/// </summary>
	internal unsafe static HBITMAP__* CImageDetach(ATL.CImage* self)
	{
		HBITMAP__* result = *(HBITMAP__**)((nint)self + 4);
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		*(int*)((nint)self + 12) = 0;
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 24) = 0;
		*(int*)((nint)self + 20) = 0;
		*(int*)((nint)self + 32) = -1;
		*(sbyte*)((nint)self + 29) = 0;
		*(sbyte*)((nint)self + 28) = 0;
		return result;
	}

	/// <summary>
	/// These getters read values cached when a bitmap is attached or created: bits at 8, width at
	/// 12, height at 16 and pitch at 20. All of them read zero after Destroy or Detach.
	/// </summary>
	internal unsafe static void* CImageGetBits(ATL.CImage* self)
	{
		return *(void**)((nint)self + 8);
	}

	internal unsafe static int CImageGetHeight(ATL.CImage* self)
	{
		return *(int*)((nint)self + 16);
	}

	internal unsafe static int CImageGetPitch(ATL.CImage* self)
	{
		return *(int*)((nint)self + 20);
	}

	internal unsafe static int CImageGetWidth(ATL.CImage* self)
	{
		return *(int*)((nint)self + 12);
	}

	internal unsafe static FileProperty* FilePropertyAssign(FileProperty* self, FileProperty* source)
	{
		// Member-by-member copy: the string-like members go through StringAssign and the scalar fields are
		// copied directly. The record spans 328 bytes, which matches the element stride used by
		// the FileProperty list below.
		StringAssign((wstring*)self, (wstring*)source);
		*(int*)((nint)self + 28) = *(int*)((nint)source + 28);
		*(int*)((nint)self + 32) = *(int*)((nint)source + 32);
		StringAssign((wstring*)((nint)self + 36), (wstring*)((nint)source + 36));
		StringAssign((wstring*)((nint)self + 64), (wstring*)((nint)source + 64));
		StringAssign((wstring*)((nint)self + 92), (wstring*)((nint)source + 92));
		*(int*)((nint)self + 120) = *(int*)((nint)source + 120);
		*(int*)((nint)self + 124) = *(int*)((nint)source + 124);
		StringAssign((wstring*)((nint)self + 128), (wstring*)((nint)source + 128));
		StringAssign((wstring*)((nint)self + 156), (wstring*)((nint)source + 156));
		*(int*)((nint)self + 184) = *(int*)((nint)source + 184);
		*(double*)((nint)self + 192) = *(double*)((nint)source + 192);
		*(int*)((nint)self + 200) = *(int*)((nint)source + 200);
		*(int*)((nint)self + 204) = *(int*)((nint)source + 204);
		*(int*)((nint)self + 208) = *(int*)((nint)source + 208);
		*(int*)((nint)self + 212) = *(int*)((nint)source + 212);
		*(int*)((nint)self + 216) = *(int*)((nint)source + 216);
		StringAssign((wstring*)((nint)self + 220), (wstring*)((nint)source + 220));
		StringAssign((wstring*)((nint)self + 248), (wstring*)((nint)source + 248));
		*(int*)((nint)self + 276) = *(int*)((nint)source + 276);
		*(int*)((nint)self + 280) = *(int*)((nint)source + 280);
		*(int*)((nint)self + 284) = *(int*)((nint)source + 284);
		*(sbyte*)((nint)self + 288) = *(sbyte*)((nint)source + 288);
		*(int*)((nint)self + 292) = *(int*)((nint)source + 292);
		*(int*)((nint)self + 296) = *(int*)((nint)source + 296);
		*(int*)((nint)self + 300) = *(int*)((nint)source + 300);
		*(double*)((nint)self + 304) = *(double*)((nint)source + 304);
		*(double*)((nint)self + 312) = *(double*)((nint)source + 312);
		*(double*)((nint)self + 320) = *(double*)((nint)source + 320);
		return self;
	}

	/// <summary>
	/// Copies a 16-byte record: the plain int at offset 0 directly, then the storage pointer at 4
	/// and the two list pointers at 8 and 12 through their own assign helpers. The 16 bytes match
	/// the stride of the MediaStorge vector.
	/// </summary>
	internal unsafe static MediaStorge* MediaStorgeAssign(MediaStorge* self, MediaStorge* source)
	{
		*(int*)self = *(int*)source;
		MediaStoragePtrAssign((MediaStoragePtr*)((nint)self + 4), (MediaStoragePtr*)((nint)source + 4));
		MediaListPtrAssign((MediaListPtr*)((nint)self + 8), (MediaListPtr*)((nint)source + 8));
		MediaListPtrAssign((MediaListPtr*)((nint)self + 12), (MediaListPtr*)((nint)source + 12));
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StreamPtrIsNull(StreamPtr* self)
	{
		return *(int*)self == 0;
	}

	/// <summary>
	/// Each of these pointer holders keeps one interface pointer at offset 0. Construct sets it to
	/// null, Get returns it, AddressOf returns the slot itself so an out-parameter call can fill
	/// it, and Arrow returns the same pointer under another type for member calls.
	/// </summary>
	internal unsafe static MediaStoragePtr* MediaStoragePtrConstruct(MediaStoragePtr* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static ITemMediaStorage* MediaStoragePtrGet(MediaStoragePtrBase* self)
	{
		return *(ITemMediaStorage**)self;
	}

	/// <summary>
	/// Nothing already stored is released here, so a caller that fills the slot through this
	/// address should start from a null holder.
	/// </summary>
	internal unsafe static ITemMediaStorage** MediaStoragePtrAddressOf(MediaStoragePtrBase* self)
	{
		return (ITemMediaStorage**)self;
	}

	internal unsafe static MediaStorageNoAddRefRelease* MediaStoragePtrArrow(MediaStoragePtrBase* self)
	{
		return *(MediaStorageNoAddRefRelease**)self;
	}

	internal unsafe static MediaListPtr* MediaListPtrConstruct(MediaListPtr* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static ITemIpMediaList* MediaListPtrGet(MediaListPtrBase* self)
	{
		return *(ITemIpMediaList**)self;
	}

	internal unsafe static ITemIpMediaList** MediaListPtrAddressOf(MediaListPtrBase* self)
	{
		return (ITemIpMediaList**)self;
	}

	internal unsafe static MediaListNoAddRefRelease* MediaListPtrArrow(MediaListPtrBase* self)
	{
		return *(MediaListNoAddRefRelease**)self;
	}

	internal unsafe static GlobalInterfaceTablePtr* GlobalInterfaceTablePtrConstruct(GlobalInterfaceTablePtr* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static IGlobalInterfaceTable** GlobalInterfaceTablePtrAddressOf(GlobalInterfaceTablePtrBase* self)
	{
		return (IGlobalInterfaceTable**)self;
	}

	internal unsafe static GlobalInterfaceTableNoAddRefRelease* GlobalInterfaceTablePtrArrow(GlobalInterfaceTablePtrBase* self)
	{
		return *(GlobalInterfaceTableNoAddRefRelease**)self;
	}

	/// <summary>
	/// The count is the byte span from first (offset 12) to last (offset 16), shifted right by 4 to
	/// divide by 16. For example, a 48-byte span gives 3.
	/// </summary>
	internal unsafe static uint MediaStorgeVectorSize(MediaStorgeVector* self)
	{
		return (uint)(*(int*)((nint)self + 16) - *(int*)((nint)self + 12) >> 4);
	}

	internal unsafe static MediaStorge* MediaStorgeVectorAt(MediaStorgeVector* self, uint _Pos)
	{
		// An out-of-range position, including any position on an empty vector, goes to
		// _invalid_parameter_noinfo. The returned address is first + _Pos * 16.
		if (_Pos >= (uint)(*(int*)((nint)self + 16) - *(int*)((nint)self + 12) >> 4))
		{
			_invalid_parameter_noinfo();
		}
		return (MediaStorge*)(_Pos * 16 + *(int*)((nint)self + 12));
	}

	/// <summary>
	/// The end iterator points at the head node kept at offset 24 and takes its owner word from
	/// offset 0 of the map.
	/// </summary>
	internal unsafe static StringMap.iterator* StringMapEnd(StringMap* self, StringMap.iterator* result)
	{
		*(int*)((nint)result + 4) = *(int*)((nint)self + 24);
		*(int*)result = *(int*)self;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringMapConstIteratorNotEqual(StringMap.const_iterator* self, StringMap.const_iterator* _Right)
	{
		// Both iterators must carry the same non-zero owner word; otherwise
		// _invalid_parameter_noinfo is called before the nodes are compared.
		uint container = (uint)(*(int*)self);
		int hasContainer;
		if ((container != 0) ? true : false)
		{
			hasContainer = 1;
		}
		else
		{
			hasContainer = 0;
		}
		if (((sbyte)hasContainer == 0 || (byte)((container == *(int*)_Right) ? 1 : 0) == 0) ? true : false)
		{
			_invalid_parameter_noinfo();
		}
		// The iterators are unequal exactly when their node pointers at offset 4 differ.
		return ((*(int*)((nint)self + 4) == *(int*)((nint)_Right + 4)) ? true : false)
			? false
			: true;
	}

	internal unsafe static IpMediaPtr* IpMediaPtrConstruct(IpMediaPtr* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static ITemIpMedia* IpMediaPtrGet(IpMediaPtrBase* self)
	{
		return *(ITemIpMedia**)self;
	}

	internal unsafe static ITemIpMedia** IpMediaPtrAddressOf(IpMediaPtrBase* self)
	{
		return (ITemIpMedia**)self;
	}

	internal unsafe static IpMediaNoAddRefRelease* IpMediaPtrArrow(IpMediaPtrBase* self)
	{
		return *(IpMediaNoAddRefRelease**)self;
	}

	/// <summary>
	/// CComGITPtr holds only a cookie at offset 0, which this constructor sets to zero.
	/// </summary>
	internal unsafe static CComGITPtr* CComGITPtrConstruct(CComGITPtr* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static void CComGITPtrDestroy(CComGITPtr* self)
	{
		CComGITPtrRevoke(self);
	}

	/// <summary>
	/// Hands the cookie to the caller and leaves zero behind, so this object stops holding that
	/// registration.
	/// </summary>
	internal unsafe static uint CComGITPtrDetach(CComGITPtr* self)
	{
		int result = *(int*)self;
		*(int*)self = 0;
		return (uint)result;
	}

	/// <summary>
	/// Works like the MediaStorge count but divides by the 28-byte element size; for example, an
	/// 84-byte span gives 3.
	/// </summary>
	internal unsafe static uint StringVectorSize(StringVector* self)
	{
		return (uint)(*(int*)((nint)self + 16) - *(int*)((nint)self + 12)) / 28u;
	}

	internal unsafe static wstring* StringVectorAt(StringVector* self, uint _Pos)
	{
		// Uses the same bounds rule as MediaStorgeVectorAt, with the address computed as first +
		// _Pos * 28.
		if (_Pos >= (uint)((*(int*)((nint)self + 16) - *(int*)((nint)self + 12)) / 28))
		{
			_invalid_parameter_noinfo();
		}
		return (wstring*)(_Pos * 28 + *(int*)((nint)self + 12));
	}

	internal unsafe static BinaryPropertyPtr* BinaryPropertyPtrConstruct(BinaryPropertyPtr* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static ITemIpBinaryProperty** BinaryPropertyPtrAddressOf(BinaryPropertyPtrBase* self)
	{
		return (ITemIpBinaryProperty**)self;
	}

	internal unsafe static BinaryPropertyNoAddRefRelease* BinaryPropertyPtrArrow(BinaryPropertyPtrBase* self)
	{
		return *(BinaryPropertyNoAddRefRelease**)self;
	}

	/// <summary>
	/// Frees the proxy block whose pointer sits in the first word of the argument, the block
	/// allocated by ConstructContainerAuxAlloc.
	/// </summary>
	internal unsafe static void DestroyContainerAuxAlloc(MediaStorgeContainerAuxAlloc* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DestroyContainerAuxAlloc(io* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DestroyContainerAuxAlloc(StringContainerAuxAlloc* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DestroyContainerAuxAlloc(FilePropertyContainerAuxAlloc* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DestroyContainerAuxAlloc(iy* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DestroyContainerAuxAlloc(StringMapNodeBase* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DestroyContainerAuxAlloc(ja* self)
	{
		delete(*(void**)self);
	}

	/// <summary>
	/// Compares the raw stored pointer value with pT; no interface identity query is made.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StreamPtrNotEqual(StreamPtr* self, IStream* pT)
	{
		return *(int*)self != (int)pT;
	}

	internal unsafe static MediaStoragePtrBase* MediaStoragePtrBaseConstruct(MediaStoragePtrBase* self)
	{
		*(int*)self = 0;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MediaStoragePtrNotEqual(MediaStoragePtrBase* self, ITemMediaStorage* pT)
	{
		return *(int*)self != (int)pT;
	}

	internal unsafe static MediaListPtrBase* MediaListPtrBaseConstruct(MediaListPtrBase* self)
	{
		*(int*)self = 0;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MediaListPtrNotEqual(MediaListPtrBase* self, ITemIpMediaList* pT)
	{
		return *(int*)self != (int)pT;
	}

	internal unsafe static GlobalInterfaceTablePtrBase* GlobalInterfaceTablePtrBaseConstruct(GlobalInterfaceTablePtrBase* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Capacity is (end of storage at 20 minus first at 12) &gt;&gt; 4, and 0 when no buffer has
	/// been bought.
	/// </summary>
	internal unsafe static uint MediaStorgeVectorCapacity(MediaStorgeVector* self)
	{
		uint first = (uint)(*(int*)((nint)self + 12));
		int capacity;
		if (first == 0)
		{
			capacity = 0;
		}
		else
		{
			capacity = *(int*)((nint)self + 20) - (int)first >> 4;
		}
		return (uint)capacity;
	}

	/// <summary>
	/// The iterator gets the vector's owner word and its first pointer. If first lies above last,
	/// the invalid-parameter handler is called, yet the iterator is still filled the same way.
	/// </summary>
	internal unsafe static MediaStorgeVectorIterator* MediaStorgeVectorBegin(MediaStorgeVector* self, MediaStorgeVectorIterator* result)
	{
		MediaStorge* first = *(MediaStorge**)((nint)self + 12);
		*(int*)result = 0;
		if ((uint)first <= (uint)(*(int*)((nint)self + 16)))
		{
			*(int*)result = *(int*)self;
			*(int*)((nint)result + 4) = (int)first;
			return result;
		}
		_invalid_parameter_noinfo();
		*(int*)result = *(int*)self;
		*(int*)((nint)result + 4) = (int)first;
		return result;
	}

	/// <summary>
	/// Uses the same check as Begin but builds the iterator on the last pointer at offset 16.
	/// </summary>
	internal unsafe static MediaStorgeVectorIterator* MediaStorgeVectorEnd(MediaStorgeVector* self, MediaStorgeVectorIterator* result)
	{
		MediaStorge* last = *(MediaStorge**)((nint)self + 16);
		*(int*)result = 0;
		if ((uint)(*(int*)((nint)self + 12)) <= (uint)last)
		{
			*(int*)result = *(int*)self;
			*(int*)((nint)result + 4) = (int)last;
			return result;
		}
		_invalid_parameter_noinfo();
		*(int*)result = *(int*)self;
		*(int*)((nint)result + 4) = (int)last;
		return result;
	}

	/// <summary>
	/// Resets the three pointers first, so a zero request returns false with a valid empty vector.
	/// Otherwise it allocates _Capacity slots and sets first = last = buffer, since nothing is
	/// constructed yet, and end of storage = buffer + _Capacity * 16.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MediaStorgeVectorBuy(MediaStorgeVector* self, uint _Capacity)
	{
		*(int*)((nint)self + 12) = 0;
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		if (_Capacity == 0)
		{
			return false;
		}
		// 268435455 * 16 = 4294967280, the largest count whose byte size still fits in 32 bits.
		// Larger requests go to MediaStorgeVectorXlen first, and MediaStorgeVectorMaxSize reports
		// the same limit.
		if (268435455u < _Capacity)
		{
			MediaStorgeVectorXlen();
		}
		MediaStorge* buffer = MediaStorgeAllocate((MediaStorgeAllocator*)((nint)self + 8), _Capacity);
		*(int*)((nint)self + 12) = (int)buffer;
		*(int*)((nint)self + 16) = (int)buffer;
		*(int*)((nint)self + 20) = (int)(_Capacity * 16 + (nint)buffer);
		return true;
	}

	/// <summary>
	/// Destroys only the constructed elements from first up to last, not the spare slots up to end
	/// of storage, then frees the buffer and nulls all three pointers. A never-allocated vector
	/// just ends with null pointers.
	/// </summary>
	internal unsafe static void MediaStorgeVectorTidy(MediaStorgeVector* self)
	{
		uint first = (uint)(*(int*)((nint)self + 12));
		if (first != 0)
		{
			MediaStorge* last = *(MediaStorge**)((nint)self + 16);
			MediaStorge* current = (MediaStorge*)first;
			if (current != last)
			{
				do
				{
					MediaStorgeDestroy(current);
					current = (MediaStorge*)((nint)current + 16);
				}
				while (current != last);
			}
			delete(*(void**)((nint)self + 12));
		}
		*(int*)((nint)self + 12) = 0;
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
	}

	/// <summary>
	/// Allocates a 4-byte proxy holding a pointer back to self and stores the proxy pointer at
	/// offset 0 of self. If the allocation yields null, self stores null.
	/// </summary>
	internal unsafe static MediaStorgeContainerAuxAlloc* ConstructContainerAuxAlloc(MediaStorgeContainerAuxAlloc* self, MediaStorgeAllocator* _Al)
	{
		void* proxy = @new(4u);
		_Aux_cont* result;
		try
		{
			if (proxy != null)
			{
				*(int*)proxy = (int)self;
				result = (_Aux_cont*)proxy;
			}
			else
			{
				result = null;
			}
		}
		catch
		{
			// Frees the proxy before rethrowing, so a failure between allocation and storing it in
			// self does not keep the block.
			delete(proxy, proxy);
			throw;
		}
		*(int*)self = (int)result;
		return self;
	}

	internal unsafe static void DestroyContainerAuxAlloc(jc* self)
	{
		delete(*(void**)self);
	}

	/// <summary>
	/// This allocator has no state, so both constructors just return self.
	/// </summary>
	internal unsafe static MediaStorgeAllocator* MediaStorgeAllocatorConstruct(MediaStorgeAllocator* self)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static MediaStorgeAllocator* MediaStorgeAllocatorConstruct(MediaStorgeAllocator* self, MediaStorgeAllocator* source)
	{
		return self;
	}

	/// <summary>
	/// These accessors use this node layout: right link at 8, key at 12 and a flag byte at 45. This
	/// method returns the flag's address, so callers read or write it through that address.
	/// </summary>
	internal unsafe static sbyte* StringMapIsNil(StringMapNodeBase._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 45);
	}

	internal unsafe static wstring* StringMapKey(StringMapNodeBase._Node* _Pnode)
	{
		return (wstring*)((nint)_Pnode + 12);
	}

	internal unsafe static StringMapNodeBase._Node** StringMapRight(StringMapNodeBase._Node* _Pnode)
	{
		return (StringMapNodeBase._Node**)((nint)_Pnode + 8);
	}

	/// <summary>
	/// The element count is kept at offset 28 and maintained elsewhere, not counted here.
	/// </summary>
	internal unsafe static uint StringMapSize(StringMap* self)
	{
		return (uint)(*(int*)((nint)self + 28));
	}

	/// <summary>
	/// Finds the first node whose key is not less than _Keyval through StringMapLowerBoundNode,
	/// then wraps that node in an iterator owned by this map. The null check on self runs only
	/// after the lookup.
	/// </summary>
	internal unsafe static StringMap.iterator* StringMapLowerBound(StringMap* self, StringMap.iterator* result, wstring* _Keyval)
	{
		StringMapNodeBase._Node* node = StringMapLowerBoundNode(self, _Keyval);
		*(int*)result = 0;
		*(int*)((nint)result + 4) = (int)node;
		if (self == null)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)result = *(int*)self;
		return result;
	}

	/// <summary>
	/// These three helpers return the addresses of link fields inside the head node at offset 24:
	/// offset 0 for the leftmost node, 4 for the root and 8 for the rightmost node.
	/// </summary>
	internal unsafe static StringMapNodeBase._Node** StringMapLmost(StringMap* self)
	{
		return *(StringMapNodeBase._Node***)((nint)self + 24);
	}

	internal unsafe static StringMapNodeBase._Node** StringMapRmost(StringMap* self)
	{
		return (StringMapNodeBase._Node**)(*(int*)((nint)self + 24) + 8);
	}

	internal unsafe static StringMapNodeBase._Node** StringMapRoot(StringMap* self)
	{
		return (StringMapNodeBase._Node**)(*(int*)((nint)self + 24) + 4);
	}

	/// <summary>
	/// The key sits at the start of the pair, so the pair's address is also the key's address.
	/// </summary>
	internal unsafe static wstring* StringMapKeyOf(StringMapPair* _Val)
	{
		return (wstring*)_Val;
	}

	internal unsafe static void DestroyContainerAuxAlloc(jl* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static jd* bno(jd* self)
	{
		return self;
	}

	/// <summary>
	/// Orders map keys by forwarding to StringLessThan; the comparer object itself is never read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringLess(StringLessComparer* self, wstring* _Left, wstring* _Right)
	{
		return StringLessThan(_Left, _Right);
	}

	internal unsafe static StringAllocator* StringAllocatorConstruct(StringAllocator* self)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static StringAllocator* StringAllocatorConstruct(StringAllocator* self, StringAllocator* source)
	{
		return self;
	}

	/// <summary>
	/// Points the iterator at _Pnode and copies its owner word from offset 0 of _Plist. A null
	/// _Plist is reported to the invalid-parameter handler before that read.
	/// </summary>
	internal unsafe static StringMap.iterator* StringMapIteratorConstruct(StringMap.iterator* self, StringMapNodeBase._Node* _Pnode, StringMap* _Plist)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = (int)_Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)self = *(int*)_Plist;
		return self;
	}

	/// <summary>
	/// Shares the increment with the const iterator through StringMapConstIteratorInc, since both
	/// use the same two-word layout.
	/// </summary>
	internal unsafe static StringMap.iterator* StringMapIteratorPreIncrement(StringMap.iterator* self)
	{
		StringMapConstIteratorInc((StringMap.const_iterator*)self);
		return self;
	}

	/// <summary>
	/// A default const iterator has no owner and no node, so comparing it through Equal or NotEqual
	/// calls the invalid-parameter handler.
	/// </summary>
	internal unsafe static StringMap.const_iterator* StringMapConstIteratorConstruct(StringMap.const_iterator* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	internal unsafe static StringMap.const_iterator* StringMapConstIteratorPreIncrement(StringMap.const_iterator* self)
	{
		StringMapConstIteratorInc(self);
		return self;
	}

	internal unsafe static StringMap.const_iterator* StringMapConstIteratorPreDecrement(StringMap.const_iterator* self)
	{
		StringMapConstIteratorDec(self);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringMapConstIteratorEqual(StringMap.const_iterator* self, StringMap.const_iterator* _Right)
	{
		// Applies the same owner check as StringMapConstIteratorNotEqual and returns true when the
		// node pointers match.
		uint container = (uint)(*(int*)self);
		int hasContainer;
		if ((container != 0) ? true : false)
		{
			hasContainer = 1;
		}
		else
		{
			hasContainer = 0;
		}
		if (((sbyte)hasContainer == 0 || (byte)((container == *(int*)_Right) ? 1 : 0) == 0) ? true : false)
		{
			_invalid_parameter_noinfo();
		}
		return (byte)((*(int*)((nint)self + 4) == *(int*)((nint)_Right + 4)) ? 1 : 0) != 0;
	}

	internal unsafe static StringMapNodeBase._Node* StringMapConstIteratorNode(StringMap.const_iterator* self)
	{
		return *(StringMapNodeBase._Node**)((nint)self + 4);
	}

	internal unsafe static IpMediaPtrBase* IpMediaPtrBaseConstruct(IpMediaPtrBase* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Capacity is (end of storage minus first) / 28, and 0 when no buffer exists.
	/// </summary>
	internal unsafe static uint StringVectorCapacity(StringVector* self)
	{
		uint first = (uint)(*(int*)((nint)self + 12));
		int capacity;
		if (first == 0)
		{
			capacity = 0;
		}
		else
		{
			capacity = (*(int*)((nint)self + 20) - (int)first) / 28;
		}
		return (uint)capacity;
	}

	/// <summary>
	/// Builds an end iterator on the last pointer at offset 16, with the same ordering check as the
	/// other End helpers.
	/// </summary>
	internal unsafe static jm* StringVectorEnd(StringVector* self, jm* result)
	{
		wstring* last = (wstring*)(*(int*)((nint)self + 16));
		*(int*)result = 0;
		if ((uint)(*(int*)((nint)self + 12)) <= (uint)last)
		{
			*(int*)result = *(int*)self;
			*(int*)((nint)result + 4) = (int)last;
			return result;
		}
		_invalid_parameter_noinfo();
		*(int*)result = *(int*)self;
		*(int*)((nint)result + 4) = (int)last;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StringVectorBuy(StringVector* self, uint _Capacity)
	{
		*(int*)((nint)self + 12) = 0;
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		if (_Capacity == 0)
		{
			return false;
		}
		// 153391689 * 28 = 4294967292, the largest count whose byte size fits in 32 bits; larger
		// requests go to StringVectorXlen first.
		if (153391689u < _Capacity)
		{
			StringVectorXlen();
		}
		wstring* buffer = StringAllocate((StringAllocator*)((nint)self + 8), _Capacity);
		*(int*)((nint)self + 12) = (int)buffer;
		*(int*)((nint)self + 16) = (int)buffer;
		*(int*)((nint)self + 20) = (int)(_Capacity * 28 + (nint)buffer);
		return true;
	}

	/// <summary>
	/// Destroys each constructed string in 28-byte steps from first to last, frees the buffer and
	/// nulls the three pointers.
	/// </summary>
	internal unsafe static void StringVectorTidy(StringVector* self)
	{
		uint first = (uint)(*(int*)((nint)self + 12));
		if (first != 0)
		{
			wstring* last = *(wstring**)((nint)self + 16);
			wstring* current = (wstring*)first;
			if (current != last)
			{
				do
				{
					StringDestroy(current);
					current = (wstring*)((nint)current + 28);
				}
				while (current != last);
			}
			delete(*(void**)((nint)self + 12));
		}
		*(int*)((nint)self + 12) = 0;
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
	}

	/// <summary>
	/// Sets up the proxy in the same way as the MediaStorge overload: the proxy points back to
	/// self, and the proxy pointer is stored at offset 0 of self.
	/// </summary>
	internal unsafe static StringContainerAuxAlloc* ConstructContainerAuxAlloc(StringContainerAuxAlloc* self, StringAllocator* _Al)
	{
		void* proxy = @new(4u);
		_Aux_cont* result;
		try
		{
			if (proxy != null)
			{
				*(int*)proxy = (int)self;
				result = (_Aux_cont*)proxy;
			}
			else
			{
				result = null;
			}
		}
		catch
		{
			delete(proxy, proxy);
			throw;
		}
		*(int*)self = (int)result;
		return self;
	}

	internal unsafe static void DestroyContainerAuxAlloc(jn* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static BinaryPropertyPtrBase* BinaryPropertyPtrBaseConstruct(BinaryPropertyPtrBase* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Capacity is (end of storage minus first) / 328; for example, 656 bytes of storage gives 2.
	/// </summary>
	internal unsafe static uint FilePropertyVectorCapacity(FilePropertyVector* self)
	{
		uint first = (uint)(*(int*)((nint)self + 12));
		int capacity;
		if (first == 0)
		{
			capacity = 0;
		}
		else
		{
			capacity = (*(int*)((nint)self + 20) - (int)first) / 328;
		}
		return (uint)capacity;
	}

	internal unsafe static FilePropertyVectorIterator* FilePropertyVectorBegin(FilePropertyVector* self, FilePropertyVectorIterator* result)
	{
		FileProperty* first = *(FileProperty**)((nint)self + 12);
		*(int*)result = 0;
		if ((uint)first <= (uint)(*(int*)((nint)self + 16)))
		{
			*(int*)result = *(int*)self;
			*(int*)((nint)result + 4) = (int)first;
			return result;
		}
		_invalid_parameter_noinfo();
		*(int*)result = *(int*)self;
		*(int*)((nint)result + 4) = (int)first;
		return result;
	}

	internal unsafe static jo* FilePropertyVectorEnd(FilePropertyVector* self, jo* result)
	{
		FileProperty* last = *(FileProperty**)((nint)self + 16);
		*(int*)result = 0;
		if ((uint)(*(int*)((nint)self + 12)) <= (uint)last)
		{
			*(int*)result = *(int*)self;
			*(int*)((nint)result + 4) = (int)last;
			return result;
		}
		_invalid_parameter_noinfo();
		*(int*)result = *(int*)self;
		*(int*)((nint)result + 4) = (int)last;
		return result;
	}

	/// <summary>
	/// Has the same body as the overload above, producing the end iterator for a
	/// FilePropertyVectorIterator result.
	/// </summary>
	internal unsafe static FilePropertyVectorIterator* FilePropertyVectorEnd(FilePropertyVector* self, FilePropertyVectorIterator* result)
	{
		FileProperty* last = *(FileProperty**)((nint)self + 16);
		*(int*)result = 0;
		if ((uint)(*(int*)((nint)self + 12)) <= (uint)last)
		{
			*(int*)result = *(int*)self;
			*(int*)((nint)result + 4) = (int)last;
			return result;
		}
		_invalid_parameter_noinfo();
		*(int*)result = *(int*)self;
		*(int*)((nint)result + 4) = (int)last;
		return result;
	}

	/// <summary>
	/// The count is the byte span divided by 328; for example, a 984-byte span gives 3.
	/// </summary>
	internal unsafe static uint FilePropertyVectorSize(FilePropertyVector* self)
	{
		return (uint)(*(int*)((nint)self + 16) - *(int*)((nint)self + 12)) / 328u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FilePropertyVectorBuy(FilePropertyVector* self, uint _Capacity)
	{
		*(int*)((nint)self + 12) = 0;
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
		if (_Capacity == 0)
		{
			return false;
		}
		// 13094412 * 328 = 4294967136, the largest count whose byte size fits in 32 bits; larger
		// requests go to FilePropertyVectorXlen first.
		if (13094412u < _Capacity)
		{
			FilePropertyVectorXlen();
		}
		FileProperty* buffer = FilePropertyAllocate((FilePropertyAllocator*)((nint)self + 8), _Capacity);
		*(int*)((nint)self + 12) = (int)buffer;
		*(int*)((nint)self + 16) = (int)buffer;
		*(int*)((nint)self + 20) = (int)(_Capacity * 328 + (nint)buffer);
		return true;
	}

	/// <summary>
	/// Runs FilePropertyDestroy on each record in 328-byte steps from first to last, then frees the
	/// buffer and nulls the three pointers.
	/// </summary>
	internal unsafe static void FilePropertyVectorTidy(FilePropertyVector* self)
	{
		uint first = (uint)(*(int*)((nint)self + 12));
		if (first != 0)
		{
			FileProperty* last = *(FileProperty**)((nint)self + 16);
			FileProperty* current = (FileProperty*)first;
			if (current != last)
			{
				do
				{
					FilePropertyDestroy(current);
					current = (FileProperty*)((nint)current + 328);
				}
				while (current != last);
			}
			delete(*(void**)((nint)self + 12));
		}
		*(int*)((nint)self + 12) = 0;
		*(int*)((nint)self + 16) = 0;
		*(int*)((nint)self + 20) = 0;
	}

	internal unsafe static FilePropertyContainerAuxAlloc* ConstructContainerAuxAlloc(FilePropertyContainerAuxAlloc* self, FilePropertyAllocator* _Al)
	{
		void* proxy = @new(4u);
		_Aux_cont* result;
		try
		{
			if (proxy != null)
			{
				*(int*)proxy = (int)self;
				result = (_Aux_cont*)proxy;
			}
			else
			{
				result = null;
			}
		}
		catch
		{
			delete(proxy, proxy);
			throw;
		}
		*(int*)self = (int)result;
		return self;
	}

	internal unsafe static void DestroyContainerAuxAlloc(jp* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static FilePropertyAllocator* FilePropertyAllocatorConstruct(FilePropertyAllocator* self)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static FilePropertyAllocator* FilePropertyAllocatorConstruct(FilePropertyAllocator* self, FilePropertyAllocator* source)
	{
		return self;
	}

	internal unsafe static jq* bou(jq* self)
	{
		*(int*)self = 0;
		return self;
	}

	internal unsafe static jr* bov(jr* self)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Compares the stored pointer value with pT and nothing more.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StreamPtrEqual(StreamPtr* self, IStream* pT)
	{
		return *(int*)self == (int)pT;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MediaStoragePtrEqual(MediaStoragePtrBase* self, ITemMediaStorage* pT)
	{
		return *(int*)self == (int)pT;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool MediaListPtrEqual(MediaListPtrBase* self, ITemIpMediaList* pT)
	{
		return *(int*)self == (int)pT;
	}

	/// <summary>
	/// Returns the same fixed limit that MediaStorgeVectorBuy checks, the largest 16-byte element
	/// count whose byte size fits in 32 bits.
	/// </summary>
	internal unsafe static uint MediaStorgeVectorMaxSize(MediaStorgeVector* self)
	{
		return 268435455u;
	}
}
