using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ATL;
using std;
using Bravenia.Model;

internal partial class Module1
{
	internal unsafe static Gdiplus.Status bhe(Gdiplus.Graphics* b, Gdiplus.Status status)
	{
		// Only failures are recorded in the object's last-status field. A success does not clear
		// an earlier error.
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)b + 4) = (int)status;
			return status;
		}
		return Gdiplus.Status.Ok;
	}

	internal unsafe static Gdiplus.Status bhl(Gdiplus.Image* b, Gdiplus.ColorPalette* palette, int size)
	{
		Gdiplus.Status b2;
		Gdiplus.Status status = GdipGetImagePalette(*(int*)((nint)b + 4), palette, size);
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)b + 8) = (int)status;
			b2 = status;
		}
		else
		{
			b2 = Gdiplus.Status.Ok;
		}
		return b2;
	}

	internal unsafe static Gdiplus.Status bhm(Gdiplus.Image* b)
	{
		// Reading the last status also resets it to Ok (zero), so each error is reported once.
		int result = *(int*)((nint)b + 8);
		*(int*)((nint)b + 8) = 0;
		return (Gdiplus.Status)result;
	}

	internal unsafe static void bhn(Gdiplus.Image* b, Gdiplus.GpImage* nativeImage)
	{
		*(int*)((nint)b + 4) = (int)nativeImage;
	}

	internal unsafe static Gdiplus.Status bhr(Gdiplus.Bitmap* b, Gdiplus.Rect* rect, uint flags, int format, Gdiplus.BitmapData* lockedBitmapData)
	{
		Gdiplus.Status b2;
		Gdiplus.Status status = GdipBitmapLockBits(*(int*)((nint)b + 4), rect, flags, format, lockedBitmapData);
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)b + 8) = (int)status;
			b2 = status;
		}
		else
		{
			b2 = Gdiplus.Status.Ok;
		}
		return b2;
	}

	internal unsafe static Gdiplus.Status bhs(Gdiplus.Bitmap* b, Gdiplus.BitmapData* lockedBitmapData)
	{
		Gdiplus.Status b2;
		Gdiplus.Status status = GdipBitmapUnlockBits(*(int*)((nint)b + 4), lockedBitmapData);
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((nint)b + 8) = (int)status;
			b2 = status;
		}
		else
		{
			b2 = Gdiplus.Status.Ok;
		}
		return b2;
	}

	internal static int bht(int nWidth, int nBPP)
	{
		// Row stride in bytes: bits per row are rounded up to a whole 32-bit word, so every row
		// starts on a 4-byte boundary. For example, width 10 at 24 bpp gives 240 bits, (240 + 31)
		// / 32 = 8 words, which is 32 bytes rather than 30.
		return ((nWidth * nBPP + 31) / 32) * 4;
	}

	internal unsafe static void bhv(ATL.CImage.CInitGDIPlus* b)
	{
		uint ulToken;
		_RTL_CRITICAL_SECTION* lpCriticalSection = (_RTL_CRITICAL_SECTION*)((nint)b + 4);
		EnterCriticalSection(lpCriticalSection);
		ulToken = *(uint*)(void*)b;
		// A zero token means start-up never ran or shutdown already happened. Zeroing it
		// afterwards makes repeated calls harmless.
		if (ulToken != 0)
		{
			uint ulToken2 = ulToken;
			GdiplusShutdown(ulToken2);
		}
		*(int*)(void*)b = 0;
		LeaveCriticalSection(lpCriticalSection);
	}

	internal unsafe static void bhw(ATL.CImage.CInitGDIPlus* b)
	{
		_RTL_CRITICAL_SECTION* lpCriticalSection = (_RTL_CRITICAL_SECTION*)((nint)b + 4);
		EnterCriticalSection(lpCriticalSection);
		*(int*)((nint)b + 28) = *(int*)((nint)b + 28) + 1;
		LeaveCriticalSection(lpCriticalSection);
	}

	internal unsafe static void bhx(ATL.CImage.CInitGDIPlus* b)
	{
		_RTL_CRITICAL_SECTION* lpCriticalSection = (_RTL_CRITICAL_SECTION*)((nint)b + 4);
		EnterCriticalSection(lpCriticalSection);
		*(int*)((nint)b + 28) = *(int*)((nint)b + 28) + -1;
		// The critical section is entered a second time by the same thread. Windows critical
		// sections count recursive entries, so the inner Leave below only undoes this nested Enter
		// and the outer lock is still held through the shutdown.
		if (*(int*)((nint)b + 28) == 0)
		{
			EnterCriticalSection(lpCriticalSection);
			uint ulToken = *(uint*)(void*)b;
			if (ulToken != 0)
			{
				uint ulToken2 = ulToken;
				GdiplusShutdown(ulToken2);
			}
			*(int*)(void*)b = 0;
			LeaveCriticalSection(lpCriticalSection);
		}
		LeaveCriticalSection(lpCriticalSection);
	}

	internal unsafe static HDC__* bhy(ATL.CImage.CDCCache* b)
	{
		int num = 0;
		ATL.CImage.CDCCache* ptr = b;
		do
		{
			HDC__* ptr2 = (HDC__*)InterlockedExchange((int*)(void*)ptr, 0);
			if (ptr2 != null)
			{
				return ptr2;
			}
			num++;
			ptr = (ATL.CImage.CDCCache*)((nint)ptr + 4);
		}
		while (num < 4);
		// All slots were empty, so a fresh memory DC is created. The caller owns whatever is
		// returned and must hand it back through the release method.
		return CreateCompatibleDC(null);
	}

	internal unsafe static void bhz(ATL.CImage.CDCCache* b, HDC__* c)
	{
		ATL.CImage.CDCCache* ptr = b;
		int num = 0;
		HDC__* ptr2;
		do
		{
			ptr2 = (HDC__*)InterlockedExchange((int*)(void*)ptr, (int)c);
			if (ptr2 == null)
			{
				return;
			}
			c = ptr2;
			num++;
			ptr = (ATL.CImage.CDCCache*)((nint)ptr + 4);
		}
		while (num < 4);
		// All 4 slots were full, so the DC displaced from the last slot is destroyed. This keeps
		// the cache at no more than 4 DCs.
		DeleteDC(ptr2);
	}

	internal unsafe static void bid(ATL.CImage* b, HBITMAP__* hBitmap, ATL.CImage.DIBOrientation eOrientation)
	{
		*(int*)((nint)b + 4) = (int)hBitmap;
		bir(b, eOrientation);
	}

	internal unsafe static int bie(ATL.CImage* b, int nWidth, int nHeight, int nBPP, uint dwFlags)
	{
		return bif(b, nWidth, nHeight, nBPP, 0u, 0, dwFlags);
	}

	internal unsafe static void big(ATL.CImage* b)
	{
		// An image with no bitmap handle is left untouched, so destroying an empty image twice is
		// a no-op.
		uint num = (uint)(*(int*)((nint)b + 4));
		if (num != 0)
		{
			uint hObject = num;
			*(int*)((nint)b + 4) = 0;
			*(int*)((nint)b + 8) = 0;
			*(int*)((nint)b + 12) = 0;
			*(int*)((nint)b + 16) = 0;
			*(int*)((nint)b + 24) = 0;
			*(int*)((nint)b + 20) = 0;
			*(int*)((nint)b + 32) = -1;
			*(sbyte*)((nint)b + 29) = 0;
			*(sbyte*)((nint)b + 28) = 0;
			// The handle is deleted only after every field has been reset, so the object already
			// reads as empty when the GDI object goes away.
			DeleteObject(hObject);
		}
	}

	internal unsafe static HBITMAP__* bih(ATL.CImage* b)
	{
		// Detach: the handle is returned without being deleted and the object is reset to empty.
		// From here on the caller owns the bitmap. The result is null for an empty image.
		HBITMAP__* result = *(HBITMAP__**)((nint)b + 4);
		*(int*)((nint)b + 4) = 0;
		*(int*)((nint)b + 8) = 0;
		*(int*)((nint)b + 12) = 0;
		*(int*)((nint)b + 16) = 0;
		*(int*)((nint)b + 24) = 0;
		*(int*)((nint)b + 20) = 0;
		*(int*)((nint)b + 32) = -1;
		*(sbyte*)((nint)b + 29) = 0;
		*(sbyte*)((nint)b + 28) = 0;
		return result;
	}

	internal unsafe static void* bii(ATL.CImage* b)
	{
		return *(void**)((nint)b + 8);
	}

	internal unsafe static int bik(ATL.CImage* b)
	{
		return *(int*)((nint)b + 16);
	}

	internal unsafe static int bil(ATL.CImage* b)
	{
		return *(int*)((nint)b + 20);
	}

	internal unsafe static int bim(ATL.CImage* b)
	{
		return *(int*)((nint)b + 12);
	}

	internal unsafe static FileProperty* bjd(FileProperty* b, FileProperty* c)
	{
		// Member-by-member copy: the string-like members go through czx and the scalar fields are
		// copied directly. The record spans 328 bytes, which matches the element stride used by
		// the FileProperty list below.
		czx((dm*)b, (dm*)c);
		*(int*)((nint)b + 28) = *(int*)((nint)c + 28);
		*(int*)((nint)b + 32) = *(int*)((nint)c + 32);
		czx((dm*)((nint)b + 36), (dm*)((nint)c + 36));
		czx((dm*)((nint)b + 64), (dm*)((nint)c + 64));
		czx((dm*)((nint)b + 92), (dm*)((nint)c + 92));
		*(int*)((nint)b + 120) = *(int*)((nint)c + 120);
		*(int*)((nint)b + 124) = *(int*)((nint)c + 124);
		czx((dm*)((nint)b + 128), (dm*)((nint)c + 128));
		czx((dm*)((nint)b + 156), (dm*)((nint)c + 156));
		*(int*)((nint)b + 184) = *(int*)((nint)c + 184);
		*(double*)((nint)b + 192) = *(double*)((nint)c + 192);
		*(int*)((nint)b + 200) = *(int*)((nint)c + 200);
		*(int*)((nint)b + 204) = *(int*)((nint)c + 204);
		*(int*)((nint)b + 208) = *(int*)((nint)c + 208);
		*(int*)((nint)b + 212) = *(int*)((nint)c + 212);
		*(int*)((nint)b + 216) = *(int*)((nint)c + 216);
		czx((dm*)((nint)b + 220), (dm*)((nint)c + 220));
		czx((dm*)((nint)b + 248), (dm*)((nint)c + 248));
		*(int*)((nint)b + 276) = *(int*)((nint)c + 276);
		*(int*)((nint)b + 280) = *(int*)((nint)c + 280);
		*(int*)((nint)b + 284) = *(int*)((nint)c + 284);
		*(sbyte*)((nint)b + 288) = *(sbyte*)((nint)c + 288);
		*(int*)((nint)b + 292) = *(int*)((nint)c + 292);
		*(int*)((nint)b + 296) = *(int*)((nint)c + 296);
		*(int*)((nint)b + 300) = *(int*)((nint)c + 300);
		*(double*)((nint)b + 304) = *(double*)((nint)c + 304);
		*(double*)((nint)b + 312) = *(double*)((nint)c + 312);
		*(double*)((nint)b + 320) = *(double*)((nint)c + 320);
		return b;
	}

	internal unsafe static MediaStorge* bjq(MediaStorge* b, MediaStorge* c)
	{
		*(int*)(void*)b = *(int*)(void*)c;
		bjw((hi*)((nint)b + 4), (hi*)((nint)c + 4));
		bke((hh*)((nint)b + 8), (hh*)((nint)c + 8));
		bke((hh*)((nint)b + 12), (hh*)((nint)c + 12));
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bju(hu* b)
	{
		return *(int*)(void*)b == 0;
	}

	internal unsafe static hi* bjv(hi* b)
	{
		*(int*)(void*)b = 0;
		return b;
	}

	internal unsafe static ITemMediaStorage* bjy(hv* b)
	{
		return *(ITemMediaStorage**)(void*)b;
	}

	internal unsafe static ITemMediaStorage** bjz(hv* b)
	{
		return (ITemMediaStorage**)b;
	}

	internal unsafe static hw* bka(hv* b)
	{
		return *(hw**)(void*)b;
	}

	internal unsafe static hh* bkd(hh* b)
	{
		*(int*)(void*)b = 0;
		return b;
	}

	internal unsafe static ITemIpMediaList* bkg(hx* b)
	{
		return *(ITemIpMediaList**)(void*)b;
	}

	internal unsafe static ITemIpMediaList** bkh(hx* b)
	{
		return (ITemIpMediaList**)b;
	}

	internal unsafe static hy* bki(hx* b)
	{
		return *(hy**)(void*)b;
	}

	internal unsafe static hj* bkl(hj* b)
	{
		*(int*)(void*)b = 0;
		return b;
	}

	internal unsafe static IGlobalInterfaceTable** bkn(hz* b)
	{
		return (IGlobalInterfaceTable**)b;
	}

	internal unsafe static ia* bko(hz* b)
	{
		return *(ia**)(void*)b;
	}

	internal unsafe static uint bkr(ib* b)
	{
		// Element count is the byte distance between first and last divided by the 16-byte
		// MediaStorge size.
		return (uint)(*(int*)((nint)b + 16) - *(int*)((nint)b + 12) >> 4);
	}

	internal unsafe static MediaStorge* bks(ib* b, uint _Pos)
	{
		// An out-of-range index is reported through the CRT invalid-parameter handler before the
		// address is formed.
		if (_Pos >= (uint)(*(int*)((nint)b + 16) - *(int*)((nint)b + 12) >> 4))
		{
			_invalid_parameter_noinfo();
		}
		return (MediaStorge*)(_Pos * 16 + *(int*)((nint)b + 12));
	}

	internal unsafe static gx.iterator* bky(gx* b, gx.iterator* c)
	{
		*(int*)((nint)c + 4) = *(int*)((nint)b + 24);
		*(int*)(void*)c = *(int*)(void*)b;
		return c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ble(gx.const_iterator* b, gx.const_iterator* _Right)
	{
		uint num = (uint)(*(int*)(void*)b);
		int num2;
		// Both iterators must belong to the same container: the owner word must be non-null and
		// equal on both sides, otherwise this is reported as an invalid parameter.
		if ((num != 0) ? true : false)
		{
			num2 = 1;
		}
		else
		{
			num2 = 0;
		}
		if (((sbyte)num2 == 0 || (byte)((num == *(int*)(void*)_Right) ? 1 : 0) == 0) ? true : false)
		{
			_invalid_parameter_noinfo();
		}
		return ((*(int*)((nint)b + 4) == *(int*)((nint)_Right + 4)) ? true : false)
			? false
			: true;
	}

	internal unsafe static hl* blf(hl* b)
	{
		*(int*)(void*)b = 0;
		return b;
	}

	internal unsafe static ITemIpMedia* blh(ic* b)
	{
		return *(ITemIpMedia**)(void*)b;
	}

	internal unsafe static ITemIpMedia** bli(ic* b)
	{
		return (ITemIpMedia**)b;
	}

	internal unsafe static ie* blj(ic* b)
	{
		return *(ie**)(void*)b;
	}

	internal unsafe static ig* bll(ig* b)
	{
		*(int*)(void*)b = 0;
		return b;
	}

	internal unsafe static void blm(ig* b)
	{
		bnz(b);
	}

	internal unsafe static uint blo(ig* b)
	{
		// The raw value is returned and the wrapper is cleared, so the wrapper no longer owns what
		// it held.
		int result = *(int*)(void*)b;
		*(int*)(void*)b = 0;
		return (uint)result;
	}

	internal unsafe static uint bls(hp* b)
	{
		return (uint)(*(int*)((nint)b + 16) - *(int*)((nint)b + 12)) / 28u;
	}

	internal unsafe static dm* blt(hp* b, uint _Pos)
	{
		if (_Pos >= (uint)((*(int*)((nint)b + 16) - *(int*)((nint)b + 12)) / 28))
		{
			_invalid_parameter_noinfo();
		}
		return (dm*)(_Pos * 28 + *(int*)((nint)b + 12));
	}

	internal unsafe static hn* blv(hn* b)
	{
		*(int*)(void*)b = 0;
		return b;
	}

	internal unsafe static ITemIpBinaryProperty** blx(ih* b)
	{
		return (ITemIpBinaryProperty**)b;
	}

	internal unsafe static ii* bly(ih* b)
	{
		return *(ii**)(void*)b;
	}

	internal unsafe static void bmc(im* b)
	{
		delete(*(void**)b);
	}

	internal unsafe static void bmd(io* b)
	{
		delete(*(void**)b);
	}

	internal unsafe static void bme(it* b)
	{
		delete(*(void**)b);
	}

	internal unsafe static void bmf(ix* b)
	{
		delete(*(void**)b);
	}

	internal unsafe static void bmg(iy* b)
	{
		delete(*(void**)b);
	}

	internal unsafe static void bmh(iz* b)
	{
		delete(*(void**)b);
	}

	internal unsafe static void bmi(ja* b)
	{
		delete(*(void**)b);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bmj(hu* b, IStream* pT)
	{
		return *(int*)(void*)b != (int)pT;
	}

	internal unsafe static hv* bmk(hv* b)
	{
		*(int*)(void*)b = 0;
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bml(hv* b, ITemMediaStorage* pT)
	{
		return *(int*)(void*)b != (int)pT;
	}

	internal unsafe static hx* bmm(hx* b)
	{
		*(int*)(void*)b = 0;
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bmn(hx* b, ITemIpMediaList* pT)
	{
		return *(int*)(void*)b != (int)pT;
	}

	internal unsafe static hz* bmo(hz* b)
	{
		*(int*)(void*)b = 0;
		return b;
	}

	internal unsafe static uint bmp(ib* b)
	{
		uint num = (uint)(*(int*)((nint)b + 12));
		int num2;
		// Capacity counts to the end of the allocation, not to the last element. A list that was
		// never allocated reports 0.
		if (num == 0)
		{
			num2 = 0;
		}
		else
		{
			num2 = *(int*)((nint)b + 20) - (int)num >> 4;
		}
		return (uint)num2;
	}

	internal unsafe static jb* bmq(ib* b, jb* c)
	{
		MediaStorge* ptr = *(MediaStorge**)((nint)b + 12);
		*(int*)(void*)c = 0;
		// First must not lie past last. A violation is reported, but the iterator is still built
		// afterwards.
		if ((uint)ptr <= (uint)(*(int*)((nint)b + 16)))
		{
			*(int*)(void*)c = *(int*)(void*)b;
			*(int*)((nint)c + 4) = (int)ptr;
			return c;
		}
		_invalid_parameter_noinfo();
		*(int*)(void*)c = *(int*)(void*)b;
		*(int*)((nint)c + 4) = (int)ptr;
		return c;
	}

	internal unsafe static jb* bmr(ib* b, jb* c)
	{
		MediaStorge* ptr = *(MediaStorge**)((nint)b + 16);
		*(int*)(void*)c = 0;
		if ((uint)(*(int*)((nint)b + 12)) <= (uint)ptr)
		{
			*(int*)(void*)c = *(int*)(void*)b;
			*(int*)((nint)c + 4) = (int)ptr;
			return c;
		}
		_invalid_parameter_noinfo();
		*(int*)(void*)c = *(int*)(void*)b;
		*(int*)((nint)c + 4) = (int)ptr;
		return c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bmu(ib* b, uint _Capacity)
	{
		*(int*)((nint)b + 12) = 0;
		*(int*)((nint)b + 16) = 0;
		*(int*)((nint)b + 20) = 0;
		// Capacity zero leaves the list empty and allocates nothing. The three pointers are
		// cleared first, so the list is valid either way.
		if (_Capacity == 0)
		{
			return false;
		}
		// 268435455 elements is the largest count whose byte size still fits in 32 bits: 268435455
		// * 16 = 4294967280.
		if (268435455u < _Capacity)
		{
			bpd();
		}
		MediaStorge* ptr = bpg((ij*)((nint)b + 8), (uint)_Capacity);
		*(int*)((nint)b + 12) = (int)ptr;
		*(int*)((nint)b + 16) = (int)ptr;
		*(int*)((nint)b + 20) = (int)(_Capacity * 16 + (nint)ptr);
		return true;
	}

	internal unsafe static void bmv(ib* b)
	{
		uint num = (uint)(*(int*)((nint)b + 12));
		if (num != 0)
		{
			MediaStorge* ptr = *(MediaStorge**)((nint)b + 16);
			MediaStorge* ptr2 = (MediaStorge*)num;
			// Each live element is destroyed in order before the buffer is freed. Afterwards all
			// three pointers are zeroed, so a second call finds the list empty and skips the free.
			if (ptr2 != ptr)
			{
				do
				{
					bjg(ptr2);
					ptr2 = (MediaStorge*)((nint)ptr2 + 16);
				}
				while (ptr2 != ptr);
			}
			delete(*(void**)((nint)b + 12));
		}
		*(int*)((nint)b + 12) = 0;
		*(int*)((nint)b + 16) = 0;
		*(int*)((nint)b + 20) = 0;
	}

	internal unsafe static im* bmx(im* b, ij* _Al)
	{
		// A 4-byte proxy holding a back-pointer to the container is stored in the container's
		// first word. Iterators copy this word to prove which container they came from.
		void* ptr = @new(4u);
		_Aux_cont* result;
		try
		{
			if (ptr != null)
			{
				*(int*)ptr = (int)b;
				result = (_Aux_cont*)ptr;
			}
			else
			{
				result = null;
			}
		}
		catch
		{
			// If storing the back-pointer throws, the proxy is freed before rethrowing so it does
			// not leak.
			delete(ptr, ptr);
			throw;
		}
		*(int*)(void*)b = (int)result;
		return b;
	}

	internal unsafe static void bmy(jc* b)
	{
		delete(*(void**)b);
	}

	internal unsafe static ij* bmz(ij* b)
	{
		// The allocator carries no data, so constructing or copying it does nothing.
		return b;
	}

	[SpecialName]
	internal unsafe static ij* bmz(ij* b, ij* c)
	{
		return b;
	}

	internal unsafe static sbyte* bna(iz._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 45);
	}

	internal unsafe static dm* bnb(iz._Node* _Pnode)
	{
		return (dm*)((nint)_Pnode + 12);
	}

	internal unsafe static iz._Node** bnc(iz._Node* _Pnode)
	{
		return (iz._Node**)((nint)_Pnode + 8);
	}

	internal unsafe static uint bne(gx* b)
	{
		// Element count of the node-based list, kept in a field rather than computed by walking
		// nodes.
		return (uint)(*(int*)((nint)b + 28));
	}

	internal unsafe static gx.iterator* bnf(gx* b, gx.iterator* c, dm* _Keyval)
	{
		iz._Node* ptr = bpp(b, _Keyval);
		*(int*)(void*)c = 0;
		*(int*)((nint)c + 4) = (int)ptr;
		// The owner is taken from the container's first word, so a null container is reported
		// before it is dereferenced.
		if (b == null)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)(void*)c = *(int*)(void*)b;
		return c;
	}

	internal unsafe static iz._Node** bni(gx* b)
	{
		// The head node pointer is kept at offset 24. The two accessors below read links stored in
		// that head node.
		return *(iz._Node***)((nint)b + 24);
	}

	internal unsafe static iz._Node** bnj(gx* b)
	{
		return (iz._Node**)(*(int*)((nint)b + 24) + 8);
	}

	internal unsafe static iz._Node** bnk(gx* b)
	{
		return (iz._Node**)(*(int*)((nint)b + 24) + 4);
	}

	internal unsafe static dm* bnm(hm* _Val)
	{
		return (dm*)_Val;
	}

	internal unsafe static void bnn(jl* b)
	{
		delete(*(void**)b);
	}

	internal unsafe static jd* bno(jd* b)
	{
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bnp(hc* b, dm* _Left, dm* _Right)
	{
		return daa(_Left, _Right);
	}

	internal unsafe static ip* bnq(ip* b)
	{
		return b;
	}

	[SpecialName]
	internal unsafe static ip* bnq(ip* b, ip* c)
	{
		return b;
	}

	internal unsafe static gx.iterator* bnr(gx.iterator* b, iz._Node* _Pnode, gx* _Plist)
	{
		*(int*)(void*)b = 0;
		*(int*)((nint)b + 4) = (int)_Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)(void*)b = *(int*)(void*)_Plist;
		return b;
	}

	internal unsafe static gx.iterator* bld(gx.iterator* b)
	{
		bqc((gx.const_iterator*)b);
		return b;
	}

	internal unsafe static gx.const_iterator* bnt(gx.const_iterator* b)
	{
		*(int*)(void*)b = 0;
		*(int*)((nint)b + 4) = 0;
		return b;
	}

	internal unsafe static gx.const_iterator* bnu(gx.const_iterator* b)
	{
		bqc(b);
		return b;
	}

	internal unsafe static gx.const_iterator* bnv(gx.const_iterator* b)
	{
		bqb(b);
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bnw(gx.const_iterator* b, gx.const_iterator* _Right)
	{
		uint num = (uint)(*(int*)(void*)b);
		int num2;
		if ((num != 0) ? true : false)
		{
			num2 = 1;
		}
		else
		{
			num2 = 0;
		}
		if (((sbyte)num2 == 0 || (byte)((num == *(int*)(void*)_Right) ? 1 : 0) == 0) ? true : false)
		{
			_invalid_parameter_noinfo();
		}
		return (byte)((*(int*)((nint)b + 4) == *(int*)((nint)_Right + 4)) ? 1 : 0) != 0;
	}

	internal unsafe static iz._Node* bnx(gx.const_iterator* b)
	{
		return *(iz._Node**)((nint)b + 4);
	}

	internal unsafe static ic* bny(ic* b)
	{
		*(int*)(void*)b = 0;
		return b;
	}

	internal unsafe static uint boa(hp* b)
	{
		uint num = (uint)(*(int*)((nint)b + 12));
		int num2;
		if (num == 0)
		{
			num2 = 0;
		}
		else
		{
			num2 = (*(int*)((nint)b + 20) - (int)num) / 28;
		}
		return (uint)num2;
	}

	internal unsafe static jm* bob(hp* b, jm* c)
	{
		dm* value = (dm*)(*(int*)((nint)b + 16));
		*(int*)(void*)c = 0;
		if ((uint)(*(int*)((nint)b + 12)) <= (uint)value)
		{
			*(int*)(void*)c = *(int*)(void*)b;
			*(int*)((nint)c + 4) = (int)value;
			return c;
		}
		_invalid_parameter_noinfo();
		*(int*)(void*)c = *(int*)(void*)b;
		*(int*)((nint)c + 4) = (int)value;
		return c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bod(hp* b, uint _Capacity)
	{
		*(int*)((nint)b + 12) = 0;
		*(int*)((nint)b + 16) = 0;
		*(int*)((nint)b + 20) = 0;
		if (_Capacity == 0)
		{
			return false;
		}
		// 153391689 * 28 = 4294967292, the largest 28-byte element count whose byte size fits in
		// 32 bits.
		if (153391689u < _Capacity)
		{
			bqh();
		}
		dm* ptr = bpy((ip*)((nint)b + 8), (uint)_Capacity);
		*(int*)((nint)b + 12) = (int)ptr;
		*(int*)((nint)b + 16) = (int)ptr;
		*(int*)((nint)b + 20) = (int)(_Capacity * 28 + (nint)ptr);
		return true;
	}

	internal unsafe static void boe(hp* b)
	{
		uint num = (uint)(*(int*)((nint)b + 12));
		if (num != 0)
		{
			dm* ptr = *(dm**)((nint)b + 16);
			dm* ptr2 = (dm*)num;
			if (ptr2 != ptr)
			{
				do
				{
					czw(ptr2);
					ptr2 = (dm*)((nint)ptr2 + 28);
				}
				while (ptr2 != ptr);
			}
			delete(*(void**)((nint)b + 12));
		}
		*(int*)((nint)b + 12) = 0;
		*(int*)((nint)b + 16) = 0;
		*(int*)((nint)b + 20) = 0;
	}

	internal unsafe static it* bog(it* b, ip* _Al)
	{
		void* ptr = @new(4u);
		_Aux_cont* result;
		try
		{
			if (ptr != null)
			{
				*(int*)ptr = (int)b;
				result = (_Aux_cont*)ptr;
			}
			else
			{
				result = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(int*)(void*)b = (int)result;
		return b;
	}

	internal unsafe static void boh(jn* b)
	{
		delete(*(void**)b);
	}

	internal unsafe static ih* boi(ih* b)
	{
		*(int*)(void*)b = 0;
		return b;
	}

	internal unsafe static uint boj(ho* b)
	{
		uint num = (uint)(*(int*)((nint)b + 12));
		int num2;
		if (num == 0)
		{
			num2 = 0;
		}
		else
		{
			// Capacity in FileProperty records, which are 328 bytes each.
			num2 = (*(int*)((nint)b + 20) - (int)num) / 328;
		}
		return (uint)num2;
	}

	internal unsafe static ha* bok(ho* b, ha* c)
	{
		FileProperty* ptr = *(FileProperty**)((nint)b + 12);
		*(int*)(void*)c = 0;
		if ((uint)ptr <= (uint)(*(int*)((nint)b + 16)))
		{
			*(int*)(void*)c = *(int*)(void*)b;
			*(int*)((nint)c + 4) = (int)ptr;
			return c;
		}
		_invalid_parameter_noinfo();
		*(int*)(void*)c = *(int*)(void*)b;
		*(int*)((nint)c + 4) = (int)ptr;
		return c;
	}

	internal unsafe static jo* bol(ho* b, jo* c)
	{
		FileProperty* ptr = *(FileProperty**)((nint)b + 16);
		*(int*)(void*)c = 0;
		if ((uint)(*(int*)((nint)b + 12)) <= (uint)ptr)
		{
			*(int*)(void*)c = *(int*)(void*)b;
			*(int*)((nint)c + 4) = (int)ptr;
			return c;
		}
		_invalid_parameter_noinfo();
		*(int*)(void*)c = *(int*)(void*)b;
		*(int*)((nint)c + 4) = (int)ptr;
		return c;
	}

	internal unsafe static ha* bol(ho* b, ha* c)
	{
		FileProperty* ptr = *(FileProperty**)((nint)b + 16);
		*(int*)(void*)c = 0;
		if ((uint)(*(int*)((nint)b + 12)) <= (uint)ptr)
		{
			*(int*)(void*)c = *(int*)(void*)b;
			*(int*)((nint)c + 4) = (int)ptr;
			return c;
		}
		_invalid_parameter_noinfo();
		*(int*)(void*)c = *(int*)(void*)b;
		*(int*)((nint)c + 4) = (int)ptr;
		return c;
	}

	internal unsafe static uint bom(ho* b)
	{
		return (uint)(*(int*)((nint)b + 16) - *(int*)((nint)b + 12)) / 328u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool boo(ho* b, uint _Capacity)
	{
		*(int*)((nint)b + 12) = 0;
		*(int*)((nint)b + 16) = 0;
		*(int*)((nint)b + 20) = 0;
		if (_Capacity == 0)
		{
			return false;
		}
		// 13094412 * 328 = 4294967136, the largest FileProperty count whose byte size fits in 32
		// bits.
		if (13094412u < _Capacity)
		{
			bqm();
		}
		FileProperty* ptr = bqp((iu*)((nint)b + 8), (uint)_Capacity);
		*(int*)((nint)b + 12) = (int)ptr;
		*(int*)((nint)b + 16) = (int)ptr;
		*(int*)((nint)b + 20) = (int)(_Capacity * 328 + (nint)ptr);
		return true;
	}

	internal unsafe static void bop(ho* b)
	{
		uint num = (uint)(*(int*)((nint)b + 12));
		if (num != 0)
		{
			FileProperty* ptr = *(FileProperty**)((nint)b + 16);
			FileProperty* ptr2 = (FileProperty*)num;
			if (ptr2 != ptr)
			{
				do
				{
					// Each record is destroyed before the shared buffer is freed. Freeing first
					// would leave the destructor reading released memory.
					bjc(ptr2);
					ptr2 = (FileProperty*)((nint)ptr2 + 328);
				}
				while (ptr2 != ptr);
			}
			delete(*(void**)((nint)b + 12));
		}
		*(int*)((nint)b + 12) = 0;
		*(int*)((nint)b + 16) = 0;
		*(int*)((nint)b + 20) = 0;
	}

	internal unsafe static ix* bor(ix* b, iu* _Al)
	{
		void* ptr = @new(4u);
		_Aux_cont* result;
		try
		{
			if (ptr != null)
			{
				*(int*)ptr = (int)b;
				result = (_Aux_cont*)ptr;
			}
			else
			{
				result = null;
			}
		}
		catch
		{
			delete(ptr, ptr);
			throw;
		}
		*(int*)(void*)b = (int)result;
		return b;
	}

	internal unsafe static void bos(jp* b)
	{
		delete(*(void**)b);
	}

	internal unsafe static iu* bot(iu* b)
	{
		return b;
	}

	[SpecialName]
	internal unsafe static iu* bot(iu* b, iu* c)
	{
		return b;
	}

	internal unsafe static jq* bou(jq* b)
	{
		*(int*)(void*)b = 0;
		return b;
	}

	internal unsafe static jr* bov(jr* b)
	{
		*(int*)(void*)b = 0;
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool bow(hu* b, IStream* pT)
	{
		return *(int*)(void*)b == (int)pT;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool box(hv* b, ITemMediaStorage* pT)
	{
		return *(int*)(void*)b == (int)pT;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool boy(hx* b, ITemIpMediaList* pT)
	{
		return *(int*)(void*)b == (int)pT;
	}

	internal unsafe static uint bpa(ib* b)
	{
		// Fixed maximum element count for the MediaStorge list. It is the same limit enforced when
		// capacity is reserved.
		return 268435455u;
	}
}
