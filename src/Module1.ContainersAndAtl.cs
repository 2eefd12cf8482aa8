/*
 * Provides the low-level helpers behind a checked int vector, a checked list of _ClemaContent
 * pointers and 64-byte tagAlbumInfoFromProject records. It also holds small ATL and MFC wrapper
 * operations, slide-show notification callbacks, default constructors for DRP structures and COM
 * setup for an event-handler thread. Each container's first word points to a four-byte proxy that
 * ConstructContainerBaseAuxAlloc creates and DestroyContainerBaseAuxAlloc deletes. Each iterator
 * built here copies that proxy pointer into its first word and keeps its element or node pointer
 * at offset 4, so comparisons and differences can check that both operands belong to the same
 * container. The int vector keeps its allocator at offset 8 and its first, last and end-of-storage
 * pointers at offsets 12, 16 and 20, which IntVectorBuy resets and fills in. The int copy and move
 * helpers use memmove_s, so source and destination ranges may overlap.
 */
using System.Runtime.CompilerServices;

internal partial class Module1
{
    /// <summary>
    /// Builds a begin iterator whose container word is the vector's first word and whose element
    /// pointer is first (offset 12). The container word is cleared before the range check. If first
    /// lies past last (offset 16), _invalid_parameter_noinfo is called and the iterator is still
    /// filled in afterwards.
    /// </summary>
    internal static unsafe std.IntVectorIterator* IntVectorBegin(std.IntVector* self, std.IntVectorIterator* result)
    {
        int* first = *(int**)((byte*)self + 12);
        *(void**)result = null;
        if (!(first <= *(int**)((byte*)self + 16)))
        {
            _invalid_parameter_noinfo();
        }
        *(void**)result = *(void**)self;
        *(int**)((byte*)result + 4) = first;
        return result;
    }

    /// <summary>
    /// Writes the same two words as the IntVectorIterator overload below, container word at offset
    /// 0 and last at offset 4, but into a std.mq result.
    /// </summary>
    internal static unsafe std.mq* IntVectorEnd(std.IntVector* self, std.mq* result)
    {
        int* last = *(int**)((byte*)self + 16);
        *(void**)result = null;
        if (!(*(int**)((byte*)self + 12) <= last))
        {
            _invalid_parameter_noinfo();
        }
        *(void**)result = *(void**)self;
        *(int**)((byte*)result + 4) = last;
        return result;
    }

    /// <summary>
    /// Builds an end iterator whose element pointer is last (offset 16), one past the final stored
    /// int. It does not use the end of storage at offset 20. The check mirrors IntVectorBegin:
    /// first must not lie past last.
    /// </summary>
    internal static unsafe std.IntVectorIterator* IntVectorEnd(std.IntVector* self, std.IntVectorIterator* result)
    {
        int* last = *(int**)((byte*)self + 16);
        *(void**)result = null;
        if (!(*(int**)((byte*)self + 12) <= last))
        {
            _invalid_parameter_noinfo();
        }
        *(void**)result = *(void**)self;
        *(int**)((byte*)result + 4) = last;
        return result;
    }

    /// <summary>
    /// Returns a one-byte bool. First, last and end are cleared before anything else, so a zero
    /// capacity returns false and leaves an empty vector with no storage.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IntVectorBuy(std.IntVector* self, uint _Capacity)
    {
        *(int**)((byte*)self + 12) = null;
        *(int**)((byte*)self + 16) = null;
        *(int**)((byte*)self + 20) = null;
        if (_Capacity == 0u)
        {
            return false;
        }
        // 1073741823 is the largest count whose byte size, count * 4, still fits in 32 bits. IntVectorMaxSize,
        // IntAllocatorMaxSize, ClemaContentListMaxSize and ClemaContentAllocatorMaxSize return the same limit as the maximum size.
        if (1073741823u < _Capacity)
        {
            IntVectorXlen();
        }
        // Asks the allocator embedded at offset 8 for _Capacity ints.
        int* memory = IntAllocatorAllocate((std.IntAllocator*)((byte*)self + 8), _Capacity);
        *(int**)((byte*)self + 12) = memory;
        *(int**)((byte*)self + 16) = memory;
        *(int**)((byte*)self + 20) = memory + _Capacity;
        return true;
    }

    /// <summary>
    /// Writes *_Val into _Count consecutive ints starting at _Ptr and returns the position just
    /// past the last one written. For example, _Count 3 at address A returns A + 12 bytes. With
    /// _Count 0 nothing is written and _Ptr comes back unchanged. The destination must already have
    /// room for _Count ints, and self is not read.
    /// </summary>
    internal static unsafe int* IntVectorUninitializedFill(std.IntVector* self, int* _Ptr, uint _Count, int* _Val)
    {
        int* current = _Ptr;
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *current = *_Val;
            current++;
        }
        return _Ptr + _Count;
    }

    internal static unsafe std.mm* ConstructContainerBaseAuxAlloc(std.mm* self, std.IntAllocator* _Al)
    {
        void* memory = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                *(void**)memory = self;
                proxy = (std._Aux_cont*)memory;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, memory);
            }
        }
        *(std._Aux_cont**)self = proxy;
        return self;
    }

    /// <summary>
    /// The allocator holds no state, so construction returns self untouched.
    /// </summary>
    internal static unsafe std.IntAllocator* ConstructIntAllocator(std.IntAllocator* self)
    {
        return self;
    }

    /// <summary>
    /// Copy construction: nothing is read from other, because there is no state to copy.
    /// </summary>
    [SpecialName]
    internal static unsafe std.IntAllocator* ConstructIntAllocator(std.IntAllocator* self, std.IntAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Returns the fixed element limit; self is not read.
    /// </summary>
    internal static unsafe uint IntVectorMaxSize(std.IntVector* self)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Takes the same steps as the std.mm overload above, storing the proxy in the first word of a
    /// std.mr.
    /// </summary>
    internal static unsafe std.mr* ConstructContainerBaseAuxAlloc(std.mr* self, std.IntAllocator* _Al)
    {
        void* memory = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                *(void**)memory = self;
                proxy = (std._Aux_cont*)memory;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, memory);
            }
        }
        *(std._Aux_cont**)self = proxy;
        return self;
    }

    /// <summary>
    /// Returns the element distance between two iterators over 64-byte tagAlbumInfoFromProject
    /// records. Both must carry the same non-null container word; otherwise
    /// _invalid_parameter_noinfo is called and the difference is still computed. The byte distance
    /// is shifted right by 6: 192 bytes gives 3, and -192 gives -3 when self lies before _Right.
    /// </summary>
    internal static unsafe int AlbumInfoFromProjectIteratorDifference(std.AlbumInfoFromProjectIterator* self, std.AlbumInfoFromProjectIterator* _Right)
    {
        void* container = *(void**)self;
        if (container == null || container != *(void**)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((byte*)self + 4) - *(int*)((byte*)_Right + 4)) >> 6;
    }

    /// <summary>
    /// Uses the same container check as the record version, but shifts by 2 because each int is 4
    /// bytes, so 12 bytes apart gives 3.
    /// </summary>
    internal static unsafe int IntIteratorDifference(std.IntVectorIterator* self, std.IntVectorIterator* _Right)
    {
        void* container = *(void**)self;
        if (container == null || container != *(void**)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((byte*)self + 4) - *(int*)((byte*)_Right + 4)) >> 2;
    }

    internal static unsafe uint IntAllocatorMaxSize(std.IntAllocator* self)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Does the same filling as IntVectorUninitializedFill without returning the end position; the
    /// allocator is not read.
    /// </summary>
    internal static unsafe void UninitializedFillNInt(int* _First, uint _Count, int* _Val, std.IntAllocator* _Al)
    {
        int* current = _First;
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *current = *_Val;
            current++;
        }
    }

    internal static unsafe void FillAlbumInfoFromProject(tagAlbumInfoFromProject* _First, tagAlbumInfoFromProject* _Last, tagAlbumInfoFromProject* _Val)
    {
        FillAlbumInfoFromProjectUnchecked(_First, _Last, _Val);
    }

    /// <summary>
    /// Copies the ints in [_First, _Last) to _Ptr and returns _Ptr + count. memmove_s receives
    /// count * 4 as both destination size and copy length, so overlapping ranges are handled. A
    /// zero count skips the call and returns _Ptr. _First must not lie after _Last.
    /// </summary>
    internal static unsafe int* IntVectorUninitializedCopy(std.IntVector* self, int* _First, int* _Last, int* _Ptr)
    {
        uint count = (uint)(_Last - _First);
        uint bytes = count * 4u;
        int* end = _Ptr + count;
        if (count > 0u)
        {
            memmove_s(_Ptr, bytes, _First, bytes);
        }
        return end;
    }

    /// <summary>
    /// Assigns *_Val to every int from _First up to, but not including, _Last; equal pointers write
    /// nothing.
    /// </summary>
    internal static unsafe void FillInt(int* _First, int* _Last, int* _Val)
    {
        for (int* current = _First; current != _Last; current++)
        {
            *current = *_Val;
        }
    }

    /// <summary>
    /// _Dest marks the end of the destination, so the ints land in [_Dest - count, _Dest) and that
    /// start is returned. For example, 3 ints with _Dest at slot 5 of a buffer fill slots 2 to 4
    /// and return slot 2. Because memmove_s allows overlap, the range can be shifted toward higher
    /// addresses inside one buffer.
    /// </summary>
    internal static unsafe int* CopyBackwardInt(int* _First, int* _Last, int* _Dest)
    {
        int count = (int)(_Last - _First);
        int bytes = count * 4;
        int* start = _Dest - count;
        if (count > 0)
        {
            memmove_s(start, (uint)bytes, _First, (uint)bytes);
        }
        return start;
    }

    /// <summary>
    /// Returns self; the int allocator argument is not read.
    /// </summary>
    internal static unsafe std.AuxContAllocator* ConstructAuxContAllocator(std.AuxContAllocator* self, std.IntAllocator* allocator)
    {
        return self;
    }

    /// <summary>
    /// The tag parameters only select this overload and carry no data. The loop matches the
    /// four-argument UninitializedFillNInt.
    /// </summary>
    internal static unsafe void UninitializedFillNInt(int* _First, uint _Count, int* _Val, std.IntAllocator* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        int* current = _First;
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *current = *_Val;
            current++;
        }
    }

    /// <summary>
    /// Assigns *_Val to each record from _First up to _Last: the wide string at offset 0, the ints
    /// at 28 and 32, and the wide string at 36. The pointers into _Val are computed once before the
    /// loop. _Last must be reachable from _First in 64-byte steps. An empty range writes nothing.
    /// </summary>
    internal static unsafe void FillAlbumInfoFromProjectUnchecked(tagAlbumInfoFromProject* _First, tagAlbumInfoFromProject* _Last, tagAlbumInfoFromProject* _Val)
    {
        if (_First != _Last)
        {
            int* valueField28 = (int*)((byte*)_Val + 28);
            int* valueField32 = (int*)((byte*)_Val + 32);
            std.wstring* valueText36 = (std.wstring*)((byte*)_Val + 36);
            do
            {
                StringAssign((std.wstring*)_First, (std.wstring*)_Val);
                *(int*)((byte*)_First + 28) = *valueField28;
                *(int*)((byte*)_First + 32) = *valueField32;
                StringAssign((std.wstring*)((byte*)_First + 36), valueText36);
                // Each record is 64 bytes, the same size that
                // AlbumInfoFromProjectIteratorDifference divides by with its shift of 6.
                _First = (tagAlbumInfoFromProject*)((byte*)_First + 64);
            }
            while (_First != _Last);
        }
    }

    /// <summary>
    /// Returns an empty tag value; only its type matters to the caller's overload choice.
    /// </summary>
    internal static unsafe std._Undefined_move_tag AlbumInfoFromProjectMoveCategory(tagAlbumInfoFromProject** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Takes the same steps as IntVectorUninitializedCopy, with _Dest as the destination; the
    /// allocator is not read.
    /// </summary>
    internal static unsafe int* UninitializedCopyInt(int* _First, int* _Last, int* _Dest, std.IntAllocator* _Al)
    {
        uint count = (uint)(_Last - _First);
        uint bytes = count * 4u;
        int* end = _Dest + count;
        if (count > 0u)
        {
            memmove_s(_Dest, bytes, _First, bytes);
        }
        return end;
    }

    /// <summary>
    /// Returns the plain pointer held at *_It, with no container check.
    /// </summary>
    internal static unsafe int* CheckedIntPointer(int** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Advances _First itself until it meets _Last, giving the same result as FillInt.
    /// </summary>
    internal static unsafe void FillIntUnchecked(int* _First, int* _Last, int* _Val)
    {
        while (_First != _Last)
        {
            *_First = *_Val;
            _First++;
        }
    }

    /// <summary>
    /// Returns self unchanged; first and last are not read.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* IntIteratorRandom(std.random_access_iterator_tag* self, int** first, int** last)
    {
        return self;
    }

    /// <summary>
    /// Returns an empty tag whose type alone steers overload selection.
    /// </summary>
    internal static unsafe std._Undefined_move_tag IntMoveCategory(int** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Moves ints exactly as CopyBackwardInt copies them, through memmove_s, so the source values
    /// are left in place. It returns _Dest - count, the start of the written range.
    /// </summary>
    internal static unsafe int* MoveBackwardInt(int* _First, int* _Last, int* _Dest, std.random_access_iterator_tag _First_dest_cat, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        int count = (int)(_Last - _First);
        int bytes = count * 4;
        int* start = _Dest - count;
        if (count > 0)
        {
            memmove_s(start, (uint)bytes, _First, (uint)bytes);
        }
        return start;
    }

    /// <summary>
    /// Reads the record pointer at offset 4 of the iterator without checking its container word.
    /// </summary>
    internal static unsafe tagAlbumInfoFromProject* UncheckedAlbumInfoFromProjectIterator(std.AlbumInfoFromProjectIterator* _It)
    {
        return *(tagAlbumInfoFromProject**)((byte*)_It + 4);
    }

    /// <summary>
    /// Returns an empty tag; neither argument is read.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag AlbumInfoFromProjectPointerCategory(std.AlbumInfoFromProjectIterator* iterator, tagAlbumInfoFromProject** pointer)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Reads the int pointer at offset 4 of the iterator without any container check.
    /// </summary>
    internal static unsafe int* UncheckedIntIterator(std.IntVectorIterator* _It)
    {
        return *(int**)((byte*)_It + 4);
    }

    /// <summary>
    /// Returns an empty tag; neither argument is read.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag IntPointerCategory(std.IntVectorIterator* iterator, int** pointer)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// The trailing tags only pick this overload; the copy matches the four-argument
    /// UninitializedCopyInt.
    /// </summary>
    internal static unsafe int* UninitializedCopyInt(int* _First, int* _Last, int* _Dest, std.IntAllocator* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        uint count = (uint)(_Last - _First);
        uint bytes = count * 4u;
        int* end = _Dest + count;
        if (count > 0u)
        {
            memmove_s(_Dest, bytes, _First, bytes);
        }
        return end;
    }

    /// <summary>
    /// Writes _Count copies of *_Val starting at _First; a zero count writes nothing.
    /// </summary>
    internal static unsafe void FillNInt(int* _First, uint _Count, int* _Val)
    {
        int* current = _First;
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *current = *_Val;
            current++;
        }
    }

    /// <summary>
    /// Moving an int is a plain byte copy here, so the source stays unchanged and _Dest + count is
    /// returned.
    /// </summary>
    internal static unsafe int* UninitializedMoveInt(int* _First, int* _Last, int* _Dest, std.IntAllocator* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        uint count = (uint)(_Last - _First);
        uint bytes = count * 4u;
        int* end = _Dest + count;
        if (count > 0u)
        {
            memmove_s(_Dest, bytes, _First, bytes);
        }
        return end;
    }

    /// <summary>
    /// Ignores the tag and returns the pointer held at *_It.
    /// </summary>
    internal static unsafe int* CheckedIntPointer(int** _It, std._Unchanged_checked_iterator_base_type_tag baseTag)
    {
        return *_It;
    }

    /// <summary>
    /// Has the same body as the three-argument CopyBackwardInt; the category and tag parameters
    /// carry no data.
    /// </summary>
    internal static unsafe int* CopyBackwardInt(int* _First, int* _Last, int* _Dest, std.random_access_iterator_tag category, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        int count = (int)(_Last - _First);
        int bytes = count * 4;
        int* start = _Dest - count;
        if (count > 0)
        {
            memmove_s(start, (uint)bytes, _First, (uint)bytes);
        }
        return start;
    }

    /// <summary>
    /// Returns the record pointer at offset 4; the tag is not read and the container word is not
    /// checked.
    /// </summary>
    internal static unsafe tagAlbumInfoFromProject* CheckedAlbumInfoFromProjectIterator(std.AlbumInfoFromProjectIterator* _It, std._Different_checked_iterator_base_type_tag baseTag)
    {
        return *(tagAlbumInfoFromProject**)((byte*)_It + 4);
    }

    /// <summary>
    /// Returns the int pointer at offset 4; the tag is not read and the container word is not
    /// checked.
    /// </summary>
    internal static unsafe int* CheckedIntIterator(std.IntVectorIterator* _It, std._Different_checked_iterator_base_type_tag baseTag)
    {
        return *(int**)((byte*)_It + 4);
    }

    /// <summary>
    /// Returns self; the iterator argument is not read.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* IntIteratorCategory(std.random_access_iterator_tag* self, int** iterator)
    {
        return self;
    }

    /// <summary>
    /// Fills _Count ints from _First; the category and checked tags only select this overload.
    /// </summary>
    internal static unsafe void FillNInt(int* _First, uint _Count, int* _Val, std.random_access_iterator_tag category, std._Range_checked_iterator_tag checkedTag)
    {
        int* current = _First;
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            *current = *_Val;
            current++;
        }
    }

    /// <summary>
    /// Copies the records of [_First, _Last) so the last one ends just before _Dest, working from
    /// the back. Both pointers step back 64 bytes before each record is written, so a destination
    /// overlapping the source's higher end is read before it is overwritten. Two records with _Dest
    /// at record 5 of a buffer fill records 3 and 4 and return record 3. Destination records are
    /// written field by field with StringAssign rather than constructed.
    /// </summary>
    internal static unsafe tagAlbumInfoFromProject* CopyBackwardAlbumInfoFromProject(tagAlbumInfoFromProject* _First, tagAlbumInfoFromProject* _Last, tagAlbumInfoFromProject* _Dest, std.forward_iterator_tag category, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        while (_Last != _First)
        {
            _Last = (tagAlbumInfoFromProject*)((byte*)_Last - 64);
            _Dest = (tagAlbumInfoFromProject*)((byte*)_Dest - 64);
            StringAssign((std.wstring*)_Dest, (std.wstring*)_Last);
            *(int*)((byte*)_Dest + 28) = *(int*)((byte*)_Last + 28);
            *(int*)((byte*)_Dest + 32) = *(int*)((byte*)_Last + 32);
            StringAssign((std.wstring*)((byte*)_Dest + 36), (std.wstring*)((byte*)_Last + 36));
        }
        return _Dest;
    }

    /// <summary>
    /// Copies count ints from _First to _Dest with memmove_s and returns _Dest + count; a zero
    /// count skips the copy.
    /// </summary>
    internal static unsafe int* cqa(int* _First, int* _Last, int* _Dest, std.IntAllocator* _Al)
    {
        uint count = (uint)(_Last - _First);
        uint bytes = count * 4u;
        int* end = _Dest + count;
        if (count > 0u)
        {
            memmove_s(_Dest, bytes, _First, bytes);
        }
        return end;
    }

    /// <summary>
    /// Returns the record pointer held at offset 4 of the iterator.
    /// </summary>
    internal static unsafe tagAlbumInfoFromProject* AlbumInfoFromProjectIteratorPointer(std.AlbumInfoFromProjectIterator* iterator)
    {
        return *(tagAlbumInfoFromProject**)((byte*)iterator + 4);
    }

    /// <summary>
    /// Returns the int pointer held at offset 4 of the iterator.
    /// </summary>
    internal static unsafe int* IntIteratorPointer(std.IntVectorIterator* iterator)
    {
        return *(int**)((byte*)iterator + 4);
    }

    /// <summary>
    /// Counts _Count down while advancing _First, writing *_Val each time; the effect matches the
    /// other FillNInt overloads.
    /// </summary>
    internal static unsafe void FillNInt(int* _First, uint _Count, int* _Val, std._Range_checked_iterator_tag checkedTag)
    {
        while (_Count > 0u)
        {
            *_First = *_Val;
            _Count--;
            _First++;
        }
    }

    /// <summary>
    /// Uses the same memmove_s copy as cqa; the allocator and tag parameters are not read.
    /// </summary>
    internal static unsafe int* cqd(int* _First, int* _Last, int* _Dest, std.IntAllocator* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag)
    {
        uint count = (uint)(_Last - _First);
        uint bytes = count * 4u;
        int* end = _Dest + count;
        if (count > 0u)
        {
            memmove_s(_Dest, bytes, _First, bytes);
        }
        return end;
    }

    /// <summary>
    /// Builds the list's end iterator: the node is the pointer stored at offset 20 of the list, and
    /// the container word is the list's first word. Neither value is checked.
    /// </summary>
    internal static unsafe std.ClemaContentList.iterator* ClemaContentListEnd(std.ClemaContentList* self, std.ClemaContentList.iterator* result)
    {
        *(void**)((byte*)result + 4) = *(void**)((byte*)self + 20);
        *(void**)result = *(void**)self;
        return result;
    }

    /// <summary>
    /// Returns a one-byte bool that is true when the two iterators point at different nodes. If
    /// their container words are null or differ, _invalid_parameter_noinfo is called before the
    /// node pointers at offset 4 are compared.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ClemaContentListIteratorNotEqual(std.ClemaContentList.const_iterator* self, std.ClemaContentList.const_iterator* _Right)
    {
        void* container = *(void**)self;
        if (container == null || container != *(void**)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(void**)((byte*)self + 4) != *(void**)((byte*)_Right + 4);
    }

    /// <summary>
    /// Deletes the proxy held in the first word, the one the matching
    /// ConstructContainerBaseAuxAlloc overload allocated.
    /// </summary>
    internal static unsafe void DestroyContainerBaseAuxAlloc(std.nl* self)
    {
        delete(*(void**)self);
    }

    /// <summary>
    /// Deletes the proxy held in self's first word.
    /// </summary>
    internal static unsafe void DestroyContainerBaseAuxAlloc(std.nm* self)
    {
        delete(*(void**)self);
    }

    /// <summary>
    /// Deletes the proxy held in the list base's first word.
    /// </summary>
    internal static unsafe void DestroyContainerBaseAuxAlloc(std.ClemaContentListNodeBase* self)
    {
        delete(*(void**)self);
    }

    /// <summary>
    /// The next link is the node's first word, so the node address itself is returned as the link's
    /// address. Callers can read or rewrite the link through it.
    /// </summary>
    internal static unsafe std.ClemaContentListNodeBase._Node** ClemaContentListNextNode(std.ClemaContentListNodeBase._Node* _Pnode)
    {
        return (std.ClemaContentListNodeBase._Node**)_Pnode;
    }

    /// <summary>
    /// Returns the address of the previous link, 4 bytes into the node.
    /// </summary>
    internal static unsafe std.ClemaContentListNodeBase._Node** ClemaContentListPrevNode(std.ClemaContentListNodeBase._Node* _Pnode)
    {
        return (std.ClemaContentListNodeBase._Node**)((byte*)_Pnode + 4);
    }

    /// <summary>
    /// Takes the same proxy steps as the std.mm overload; the allocator argument is not read.
    /// </summary>
    internal static unsafe std.nl* ConstructContainerBaseAuxAlloc(std.nl* self, std.ClemaContentAllocator* _Al)
    {
        void* memory = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                *(void**)memory = self;
                proxy = (std._Aux_cont*)memory;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, memory);
            }
        }
        *(std._Aux_cont**)self = proxy;
        return self;
    }

    internal static unsafe void DestroyContainerBaseAuxAlloc(std.no* self)
    {
        delete(*(void**)self);
    }

    internal static unsafe std.ClemaContentAllocator* ConstructClemaContentAllocator(std.ClemaContentAllocator* self)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.ClemaContentAllocator* ConstructClemaContentAllocator(std.ClemaContentAllocator* self, std.ClemaContentAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Frees the node with delete; count is not read, so each call releases one node.
    /// </summary>
    internal static unsafe void ClemaContentNodeAllocatorDeallocate(std.ClemaContentNodeAllocator* self, std.ClemaContentListNodeBase._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Leaves the node as is; its memory is released only by ClemaContentNodeAllocatorDeallocate.
    /// </summary>
    internal static unsafe void ClemaContentNodeAllocatorDestroy(std.ClemaContentNodeAllocator* self, std.ClemaContentListNodeBase._Node* _Ptr)
    {
    }

    /// <summary>
    /// The node pointer is stored first and the container word starts cleared. A null _Plist calls
    /// _invalid_parameter_noinfo before the container word is read from the list's first word.
    /// </summary>
    internal static unsafe std.ClemaContentList.iterator* ConstructClemaContentListIterator(std.ClemaContentList.iterator* self, std.ClemaContentListNodeBase._Node* _Pnode, std.ClemaContentList* _Plist)
    {
        *(void**)self = null;
        *(std.ClemaContentListNodeBase._Node**)((byte*)self + 4) = _Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(void**)self = *(void**)_Plist;
        return self;
    }

    /// <summary>
    /// Works like ClemaContentListIteratorNotEqual with the opposite result: true when both
    /// iterators share a container and point at the same node.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ClemaContentListIteratorEqual(std.ClemaContentList.const_iterator* self, std.ClemaContentList.const_iterator* _Right)
    {
        void* container = *(void**)self;
        if (container == null || container != *(void**)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(void**)((byte*)self + 4) == *(void**)((byte*)_Right + 4);
    }

    internal static unsafe _ClemaContent** ClemaContentListNodeValue(std.ClemaContentListNodeBase._Node* _Pnode)
    {
        // The stored _ClemaContent pointer sits 8 bytes into the node, after the next link (offset
        // 0, see ClemaContentListNextNode) and the previous link (offset 4, see ClemaContentListPrevNode).
        return (_ClemaContent**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Takes the same proxy steps as the other ConstructContainerBaseAuxAlloc overloads, storing
    /// into a std.nm.
    /// </summary>
    internal static unsafe std.nm* ConstructContainerBaseAuxAlloc(std.nm* self, std.ClemaContentAllocator* _Al)
    {
        void* memory = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                *(void**)memory = self;
                proxy = (std._Aux_cont*)memory;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, memory);
            }
        }
        *(std._Aux_cont**)self = proxy;
        return self;
    }

    /// <summary>
    /// Copies the node pointer into *_Ptr only when the slot pointer is non-null; a null slot is
    /// skipped and self is not read.
    /// </summary>
    internal static unsafe void ClemaContentNodePtrAllocatorConstruct(std.ClemaContentNodePtrAllocator* self, std.ClemaContentListNodeBase._Node** _Ptr, std.ClemaContentListNodeBase._Node** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// A node pointer needs no teardown, so the body is empty.
    /// </summary>
    internal static unsafe void ClemaContentNodePtrAllocatorDestroy(std.ClemaContentNodePtrAllocator* self, std.ClemaContentListNodeBase._Node** _Ptr)
    {
    }

    /// <summary>
    /// Follows the same steps as ConstructClemaContentListIterator, filling a const_iterator.
    /// </summary>
    internal static unsafe std.ClemaContentList.const_iterator* ConstructClemaContentListConstIterator(std.ClemaContentList.const_iterator* self, std.ClemaContentListNodeBase._Node* _Pnode, std.ClemaContentList* _Plist)
    {
        *(void**)self = null;
        *(std.ClemaContentListNodeBase._Node**)((byte*)self + 4) = _Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(void**)self = *(void**)_Plist;
        return self;
    }

    /// <summary>
    /// Returns the node pointer held at offset 4 of the iterator, with no container check.
    /// </summary>
    internal static unsafe std.ClemaContentListNodeBase._Node* ClemaContentListIteratorNode(std.ClemaContentList.const_iterator* self)
    {
        return *(std.ClemaContentListNodeBase._Node**)((byte*)self + 4);
    }

    /// <summary>
    /// Clears self's first word and returns self.
    /// </summary>
    internal static unsafe std.nr* crp(std.nr* self)
    {
        *(void**)self = null;
        return self;
    }

    /// <summary>
    /// Clears self's first word and returns self.
    /// </summary>
    internal static unsafe std.ns* crq(std.ns* self)
    {
        *(void**)self = null;
        return self;
    }

    /// <summary>
    /// Returns the fixed element limit; self is not read.
    /// </summary>
    internal static unsafe uint ClemaContentListMaxSize(std.ClemaContentList* self)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Stores the new proxy in the list base's first word; this is the word iterators later copy as
    /// their container.
    /// </summary>
    internal static unsafe std.ClemaContentListNodeBase* ConstructContainerBaseAuxAlloc(std.ClemaContentListNodeBase* self, std.ClemaContentAllocator* _Al)
    {
        void* memory = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                *(void**)memory = self;
                proxy = (std._Aux_cont*)memory;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, memory);
            }
        }
        *(std._Aux_cont**)self = proxy;
        return self;
    }

    /// <summary>
    /// Stores *_Val into *_Ptr only when _Ptr is non-null; self is not read.
    /// </summary>
    internal static unsafe void ClemaContentAllocatorConstruct(std.ClemaContentAllocator* self, _ClemaContent** _Ptr, _ClemaContent** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Takes the same proxy steps as the other overloads, storing into a std.no.
    /// </summary>
    internal static unsafe std.no* ConstructContainerBaseAuxAlloc(std.no* self, std.ClemaContentAllocator* _Al)
    {
        void* memory = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                *(void**)memory = self;
                proxy = (std._Aux_cont*)memory;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, memory);
            }
        }
        *(std._Aux_cont**)self = proxy;
        return self;
    }

    /// <summary>
    /// Returns the fixed element limit; self is not read.
    /// </summary>
    internal static unsafe uint ClemaContentAllocatorMaxSize(std.ClemaContentAllocator* self)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Leaves the node untouched.
    /// </summary>
    internal static unsafe void DestroyClemaContentNode(std.ClemaContentListNodeBase._Node* _Ptr)
    {
    }

    /// <summary>
    /// Returns self; the allocator argument is not read.
    /// </summary>
    internal static unsafe std.ClemaContentNodePtrAllocator* ConstructClemaContentNodePtrAllocator(std.ClemaContentNodePtrAllocator* self, std.ClemaContentAllocator* allocator)
    {
        return self;
    }

    /// <summary>
    /// Copies the node pointer into the slot only when the slot pointer is non-null.
    /// </summary>
    internal static unsafe void ConstructClemaContentNodePtr(std.ClemaContentListNodeBase._Node** _Ptr, std.ClemaContentListNodeBase._Node** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Leaves the slot untouched.
    /// </summary>
    internal static unsafe void DestroyClemaContentNodePtr(std.ClemaContentListNodeBase._Node** _Ptr)
    {
    }

    /// <summary>
    /// Returns self; the allocator argument is not read.
    /// </summary>
    internal static unsafe std.ClemaContentNodeAllocator* ConstructClemaContentNodeAllocator(std.ClemaContentNodeAllocator* self, std.ClemaContentAllocator* allocator)
    {
        return self;
    }

    /// <summary>
    /// Copies the content pointer into the slot only when the slot pointer is non-null.
    /// </summary>
    internal static unsafe void ConstructClemaContentPtr(_ClemaContent** _Ptr, _ClemaContent** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Returns self; the allocator argument is not read.
    /// </summary>
    internal static unsafe std.AuxContAllocator* ConstructAuxContAllocator(std.AuxContAllocator* self, std.ClemaContentAllocator* allocator)
    {
        return self;
    }

    /// <summary>
    /// Returns the 64-bit result of _mktime64, which may also normalise the fields of *_Tm.
    /// </summary>
    internal static unsafe long mktime(tm* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Returns 0 (S_OK) without doing any work.
    /// </summary>
    internal static unsafe int SlideShowNotifyOnBegin(CSlideShowNotify* self)
    {
        return 0;
    }

    /// <summary>
    /// Signals the event handle stored at offset 20, waking any thread waiting on it, and returns
    /// S_OK.
    /// </summary>
    internal static unsafe int SlideShowNotifyOnEnd(CSlideShowNotify* self)
    {
        SetEvent(*(void**)((byte*)self + 20));
        return 0;
    }

    internal static unsafe int SlideShowNotifyOnSender(CSlideShowNotify* self, _GUID* riid, IUnknown* pSender)
    {
        // When the sender is reported as a playlist, it is passed to AssignOnlinePlaylist together with a location
        // 184 bytes into the object at offset 24, before any waiter is woken.
        if (SlideShowNotifyGetInterfaceType(self, riid) == OnlineInterfaceType.Playlist)
        {
            AssignOnlinePlaylist((void*)(*(byte**)((byte*)self + 24) + 184), (ITemOnlinePlaylist*)pSender);
        }
        // The event at offset 12 is optional: a null handle skips SetEvent. Either way the method
        // returns 0.
        void* completedEvent = *(void**)((byte*)self + 12);
        if (completedEvent != null)
        {
            SetEvent(completedEvent);
        }
        return 0;
    }

    /// <summary>
    /// Ignores both progress values and returns S_OK.
    /// </summary>
    internal static unsafe int SlideShowNotifyOnProgress(CSlideShowNotify* self, int progressValue, int progressTotal)
    {
        return 0;
    }

    /// <summary>
    /// Atomically increments the reference count at offset 4 and returns the new count.
    /// </summary>
    internal static unsafe uint SlideShowNotifyAddRef(CSlideShowNotify* self)
    {
        return (uint)InterlockedIncrement((int*)((byte*)self + 4));
    }

    /// <summary>
    /// Atomically decrements the same counter that SlideShowNotifyAddRef increments and returns the
    /// count after the decrement.
    /// </summary>
    internal static unsafe uint SlideShowNotifyRelease(CSlideShowNotify* self)
    {
        return (uint)InterlockedDecrement((int*)((byte*)self + 4));
    }

    /// <summary>
    /// The critical section sits at the start of the object, so self is passed directly to
    /// DeleteCriticalSection; the method returns S_OK.
    /// </summary>
    internal static unsafe int CComCriticalSectionTerm(ATL.CComCriticalSection* self)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
        return 0;
    }

    /// <summary>
    /// The type field is set to VT_EMPTY (0) before VariantCopy, because VariantCopy clears the
    /// destination first and needs a valid type to do so.
    /// </summary>
    [SpecialName]
    internal static unsafe ATL.CComVariant* CComVariantConstruct(ATL.CComVariant* self, ATL.CComVariant* varSrc)
    {
        *(short*)self = 0;
        int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        // On failure the variant carries the HRESULT as an error value, and AtlThrowImpl is then called
        // with that code.
        if (hr < 0)
        {
            // VT_ERROR
            *(short*)self = 10;
            *(int*)((byte*)self + 8) = hr;
            AtlThrowImpl(hr);
        }
        return self;
    }

    /// <summary>
    /// Copies the single 64-bit span value from span.
    /// </summary>
    [SpecialName]
    internal static unsafe ATL.CFileTimeSpan* CFileTimeSpanConstruct(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span)
    {
        *(long*)self = *(long*)span;
        return self;
    }

    /// <summary>
    /// Returns 0 without doing any work.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Constructs only the CString at offset 20; no field of arSrc is read.
    /// </summary>
    [SpecialName]
    internal static unsafe CArchive* CArchiveConstruct(CArchive* self, CArchive* arSrc)
    {
        CStringConstruct((ATL.CString*)((byte*)self + 20));
        return self;
    }

    /// <summary>
    /// Returns self without reading dcSrc.
    /// </summary>
    [SpecialName]
    internal static unsafe CDumpContext* CDumpContextConstruct(CDumpContext* self, CDumpContext* dcSrc)
    {
        return self;
    }

    /// <summary>
    /// Move construction: the handle is taken from h and h is left null, so only self holds it
    /// afterwards.
    /// </summary>
    [SpecialName]
    internal static unsafe ATL.CHandle* CHandleConstruct(ATL.CHandle* self, ATL.CHandle* h)
    {
        void* handle = *(void**)h;
        *(void**)h = null;
        *(void**)self = handle;
        return self;
    }

    /// <summary>
    /// Overwrites the stored handle; any handle self held before is not closed here.
    /// </summary>
    internal static unsafe void CHandleAttach(ATL.CHandle* self, void* h)
    {
        *(void**)self = h;
    }

    /// <summary>
    /// Returns the handle and clears self, so the caller now owns the handle and self no longer
    /// refers to it.
    /// </summary>
    internal static unsafe void* CHandleDetach(ATL.CHandle* self)
    {
        void* handle = *(void**)self;
        *(void**)self = null;
        return handle;
    }

    internal static unsafe ATL.CAtlReleaseManagedClassFactories* CAtlReleaseManagedClassFactoriesConstruct(ATL.CAtlReleaseManagedClassFactories* self)
    {
        return self;
    }

    internal static unsafe void CAtlReleaseManagedClassFactoriesInitialize()
    {
        // CAtlReleaseManagedClassFactoriesAtExit is registered to run at process or domain shutdown through the managed atexit list.
        _atexit_m((delegate*<void>)(&CAtlReleaseManagedClassFactoriesAtExit));
    }

    /// <summary>
    /// Moves the key handle from key to self and clears both words of key. Self's second word is
    /// set to null rather than copied.
    /// </summary>
    [SpecialName]
    internal static unsafe ATL.CRegKey* CRegKeyConstruct(ATL.CRegKey* self, ATL.CRegKey* key)
    {
        HKEY__* handle = *(HKEY__**)key;
        *(HKEY__**)key = null;
        *(void**)((byte*)key + 4) = null;
        *(HKEY__**)self = handle;
        *(void**)((byte*)self + 4) = null;
        return self;
    }

    /// <summary>
    /// Hands the key handle to the caller and clears both words of self.
    /// </summary>
    internal static unsafe HKEY__* CRegKeyDetach(ATL.CRegKey* self)
    {
        HKEY__* handle = *(HKEY__**)self;
        *(HKEY__**)self = null;
        *(void**)((byte*)self + 4) = null;
        return handle;
    }

    /// <summary>
    /// Replaces the handle and clears the second word; any key held before is not closed here.
    /// </summary>
    internal static unsafe void CRegKeyAttach(ATL.CRegKey* self, HKEY__* hKey)
    {
        *(HKEY__**)self = hKey;
        *(void**)((byte*)self + 4) = null;
    }

    /// <summary>
    /// Frees the BSTR held in the first word; SysFreeString does nothing for a null string.
    /// </summary>
    internal static unsafe void StringDispIdDestroy(ATL.CComTypeInfoHolder.stringdispid* self)
    {
        SysFreeString(*(char**)self);
    }

    /// <summary>
    /// Sets only the first int (to 15); all other bytes keep their prior contents.
    /// </summary>
    internal static unsafe DRP_CAMERA_INFO_IRIS* ConstructDrpCameraInfoIris(DRP_CAMERA_INFO_IRIS* self)
    {
        *(int*)self = 15;
        return self;
    }

    /// <summary>
    /// Clears only the first byte.
    /// </summary>
    internal static unsafe DRP_CAMERA_INFO_AGC* ConstructDrpCameraInfoAgc(DRP_CAMERA_INFO_AGC* self)
    {
        *(sbyte*)self = 0;
        return self;
    }

    /// <summary>
    /// Clears only the first byte.
    /// </summary>
    internal static unsafe DRP_CAMERA_INFO_SHUTTER_SPEED* ConstructDrpCameraInfoShutterSpeed(DRP_CAMERA_INFO_SHUTTER_SPEED* self)
    {
        *(sbyte*)self = 0;
        return self;
    }

    /// <summary>
    /// Writes 15 at offsets 4 and 0 and clears the bytes at 12 and 20, matching what the Iris, Agc
    /// and ShutterSpeed constructors write at their own offset 0. It also sets 7 at 28 and 31 at 32
    /// and clears byte 36. Bytes not listed are left untouched.
    /// </summary>
    internal static unsafe DRP_CAMERA_INFO* ConstructDrpCameraInfo(DRP_CAMERA_INFO* self)
    {
        byte* info = (byte*)self;
        *(int*)(info + 4) = 15;
        *(sbyte*)(info + 12) = 0;
        *(sbyte*)(info + 20) = 0;
        *(int*)info = 15;
        *(int*)(info + 28) = 7;
        *(int*)(info + 32) = 31;
        *(sbyte*)(info + 36) = 0;
        return self;
    }

    /// <summary>
    /// Sets both ints to 255.
    /// </summary>
    internal static unsafe DRP_XVYCC_INFO* ConstructDrpXvyccInfo(DRP_XVYCC_INFO* self)
    {
        *(int*)self = 255;
        *(int*)((byte*)self + 4) = 255;
        return self;
    }

    /// <summary>
    /// Clears only the first int.
    /// </summary>
    internal static unsafe DRP_LINE21DATA* ConstructDrpLine21Data(DRP_LINE21DATA* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Clears only the first byte.
    /// </summary>
    internal static unsafe DRP_TIMEZONE_INFO* ConstructDrpTimezoneInfo(DRP_TIMEZONE_INFO* self)
    {
        *(sbyte*)self = 0;
        return self;
    }

    /// <summary>
    /// The embedded camera block at offset 48 and the xvYCC block at offset 116 receive the same
    /// defaults as ConstructDrpCameraInfo and ConstructDrpXvyccInfo, written inline.
    /// </summary>
    internal static unsafe DRP_AUX_INFO* ConstructDrpAuxInfo(DRP_AUX_INFO* self)
    {
        byte* info = (byte*)self;
        *(sbyte*)(info + 40) = 0;
        byte* cameraInfo = info + 48;
        *(int*)(cameraInfo + 4) = 15;
        *(sbyte*)(cameraInfo + 12) = 0;
        *(sbyte*)(cameraInfo + 20) = 0;
        *(int*)cameraInfo = 15;
        *(int*)(cameraInfo + 28) = 7;
        *(int*)(cameraInfo + 32) = 31;
        *(sbyte*)(cameraInfo + 36) = 0;
        byte* xvyccInfo = info + 116;
        *(int*)xvyccInfo = 255;
        *(int*)(xvyccInfo + 4) = 255;
        *(sbyte*)info = 0;
        *(sbyte*)(info + 44) = 0;
        *(sbyte*)(info + 88) = 0;
        *(sbyte*)(info + 112) = 0;
        *(sbyte*)(info + 148) = 0;
        *(sbyte*)(info + 316) = 0;
        *(int*)(info + 324) = 0;
        return self;
    }

    /// <summary>
    /// Sets the first int to 1 and clears the next seven, covering bytes 0 to 31.
    /// </summary>
    internal static unsafe DRP_DECODE_VIDEOPARAM* ConstructDrpDecodeVideoParam(DRP_DECODE_VIDEOPARAM* self)
    {
        byte* param = (byte*)self;
        *(int*)param = 1;
        *(int*)(param + 4) = 0;
        *(int*)(param + 8) = 0;
        *(int*)(param + 12) = 0;
        *(int*)(param + 16) = 0;
        *(int*)(param + 20) = 0;
        *(int*)(param + 24) = 0;
        *(int*)(param + 28) = 0;
        return self;
    }

    /// <summary>
    /// Clears the leading byte and the 64-bit field at offset 8, and sets the 64-bit field at
    /// offset 16 to -1.
    /// </summary>
    internal static unsafe DRP_OPEN_MODE* ConstructDrpOpenMode(DRP_OPEN_MODE* self)
    {
        *(sbyte*)self = 0;
        *(long*)((byte*)self + 8) = 0L;
        *(long*)((byte*)self + 16) = -1L;
        return self;
    }

    /// <summary>
    /// Clears the ints at 0 and 8 and sets the three bytes at 4, 5 and 6 to 1; the byte at 7 is not
    /// written.
    /// </summary>
    internal static unsafe DRP_XML_TIMELINE_LOAD_INFO* ConstructDrpXmlTimelineLoadInfo(DRP_XML_TIMELINE_LOAD_INFO* self)
    {
        byte* info = (byte*)self;
        *(int*)info = 0;
        *(sbyte*)(info + 4) = 1;
        *(sbyte*)(info + 5) = 1;
        *(sbyte*)(info + 6) = 1;
        *(int*)(info + 8) = 0;
        return self;
    }

    /// <summary>
    /// Only the ints at 20 and 32 and the embedded auxiliary block are given values; the rest of
    /// the structure is left as is.
    /// </summary>
    internal static unsafe DRP_FRAME_ADDINFO* ConstructDrpFrameAddInfo(DRP_FRAME_ADDINFO* self)
    {
        *(int*)((byte*)self + 20) = 0;
        *(int*)((byte*)self + 32) = 0;
        // The auxiliary info begins 44 bytes into the frame info and gets its full defaults from
        // ConstructDrpAuxInfo.
        ConstructDrpAuxInfo((DRP_AUX_INFO*)((byte*)self + 44));
        return self;
    }

    /// <summary>
    /// Clears the ints at offsets 0 and 12 only.
    /// </summary>
    internal static unsafe DRP_LINE21DATA_SET* ConstructDrpLine21DataSet(DRP_LINE21DATA_SET* self)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 12) = 0;
        return self;
    }

    /// <summary>
    /// Thread entry point: lpParam must point at a CEventHandler. COM is initialised with flags 0
    /// (COINIT_MULTITHREADED) before EventHandlerRun and released by the matching CoUninitialize
    /// once it returns. The thread's exit code is 0.
    /// </summary>
    internal static unsafe uint EventHandlerThreadProc(void* lpParam)
    {
        CoInitializeEx(null, 0u);
        EventHandlerRun((CEventHandler*)lpParam);
        CoUninitialize();
        return 0u;
    }

    /// <summary>
    /// Each call here must be paired with EventHandlerCoUninitialize on the same thread, because COM initialisation is
    /// counted per thread.
    /// </summary>
    internal static unsafe void EventHandlerCoInitialize(CEventHandler* self)
    {
        CoInitializeEx(null, 0u);
    }

    internal static unsafe void EventHandlerCoUninitialize(CEventHandler* self)
    {
        // Self is not read; only the calling thread's COM state changes.
        CoUninitialize();
    }
}
