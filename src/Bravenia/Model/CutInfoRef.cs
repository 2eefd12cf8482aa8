/*
 * Sequential-layout struct holding a cut's in and out points and times, a state value and a
 * thumbnail array.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices;

namespace Bravenia.Model
{
    #region contents model related struct

    [StructLayout(LayoutKind.Sequential)]
    public struct CutInfoRef
    {
        public uint inPoint;
        public uint inTime;

        public uint outPoint;
        public uint outTime;

        public uint state;
     
        public Array thumbnail;
    }
   
    #endregion
}
