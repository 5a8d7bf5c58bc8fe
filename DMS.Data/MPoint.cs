/*
 * Pairs an integer size with a raw IntPtr address.
 */
using System;


namespace DMS.Data
{
    public struct MPoint
    {
        public int size;
        public IntPtr pt;
    }
}
