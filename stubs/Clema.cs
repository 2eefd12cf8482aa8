// Stand-in for the native event-clustering library, which groups media into events by their taken
// times. The library can't be had; this replacement does the grouping itself and hands back its
// result as the library does: a chain of _ClemaCluster event nodes in unmanaged memory, each with
// a chain of leaves, which the caller frees with ClemaFree.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// One medium handed to the clustering.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct _ClemaContent
{
    /// <summary>ID of the tray item</summary>
    public int id;

    /// <summary>Taken time, in ticks</summary>
    public long time;
}

/// <summary>
/// Node of the clustering result. An event node has a non-zero dataNum (the number of media in
/// it) and its leaves hang from children; a leaf's id is the ID of its medium. next is the next
/// node of the same chain.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _ClemaCluster
{
    public void* id;
    public int dataNum;
    public void* children;
    public void* next;
}

internal static unsafe class Clema
{
    /// <summary>The media were grouped as their times fall.</summary>
    public const int ClemaSucceed = 0;

    /// <summary>There were more events than the capacity; the nearest ones were merged.</summary>
    public const int ClemaLimited = 1;

    /// <summary>Nothing to group, or no event may be made.</summary>
    public const int ClemaFailed = -1;

    /// <summary>
    /// Two media taken more than this apart belong to different events.
    /// </summary>
    private static readonly long EventGap = TimeSpan.FromHours(2).Ticks;

    /// <summary>
    /// Group the media into at most capacity events, in the order of their times.
    /// </summary>
    /// <param name="contents">Media</param>
    /// <param name="count">Number of media</param>
    /// <param name="capacity">Largest number of events</param>
    /// <param name="result">First event node, or null on failure</param>
    /// <returns>ClemaSucceed, ClemaLimited or ClemaFailed</returns>
    public static int ClemaEventCluster(_ClemaContent* contents, int count, int capacity, _ClemaCluster** result)
    {
        *result = null;

        if (contents == null || count <= 0 || capacity <= 0)
        {
            return ClemaFailed;
        }

        long[] times = new long[count];
        int[] order = new int[count];

        for (int i = 0; i < count; i++)
        {
            times[i] = contents[i].time;
            order[i] = i;
        }

        // Media with the same time keep their given order.
        Array.Sort(order, delegate(int a, int b)
        {
            int c = times[a].CompareTo(times[b]);
            return (c != 0) ? c : a.CompareTo(b);
        });

        // An event starts at every position whose gap to the medium before it is wider than
        // EventGap.
        List<int> starts = new List<int>();

        for (int k = 1; k < count; k++)
        {
            if (times[order[k]] - times[order[k - 1]] > EventGap)
            {
                starts.Add(k);
            }
        }

        int status = ClemaSucceed;

        // Over the capacity, only the widest gaps still part events.
        if (starts.Count > capacity - 1)
        {
            starts.Sort(delegate(int a, int b)
            {
                long gapA = times[order[a]] - times[order[a - 1]];
                long gapB = times[order[b]] - times[order[b - 1]];
                return (gapA != gapB) ? gapB.CompareTo(gapA) : a.CompareTo(b);
            });
            starts.RemoveRange(capacity - 1, starts.Count - (capacity - 1));
            starts.Sort();
            status = ClemaLimited;
        }

        starts.Add(count);

        _ClemaCluster** eventLink = result;
        int start = 0;

        foreach (int end in starts)
        {
            _ClemaCluster* node = NewNode();
            node->dataNum = end - start;

            _ClemaCluster** leafLink = (_ClemaCluster**)&node->children;

            for (int k = start; k < end; k++)
            {
                _ClemaCluster* leaf = NewNode();
                leaf->id = (void*)contents[order[k]].id;

                *leafLink = leaf;
                leafLink = (_ClemaCluster**)&leaf->next;
            }

            *eventLink = node;
            eventLink = (_ClemaCluster**)&node->next;
            start = end;
        }

        return status;
    }

    /// <summary>
    /// Free a chain of nodes with everything below them.
    /// </summary>
    public static void ClemaFree(_ClemaCluster* cluster)
    {
        while (cluster != null)
        {
            _ClemaCluster* next = (_ClemaCluster*)cluster->next;

            ClemaFree((_ClemaCluster*)cluster->children);
            Marshal.FreeHGlobal((IntPtr)cluster);

            cluster = next;
        }
    }

    private static _ClemaCluster* NewNode()
    {
        _ClemaCluster* node = (_ClemaCluster*)Marshal.AllocHGlobal(sizeof(_ClemaCluster));
        *node = default(_ClemaCluster);

        return node;
    }
}
