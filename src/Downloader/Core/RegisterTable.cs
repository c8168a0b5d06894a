namespace Downloader.Core
{
    using Downloader;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public partial class RegisterTable
    {
        /// <summary>
        /// Entries registered through Add; Find and GetCount work over this list.
        /// </summary>
        private List<RegisterTable.RegisterEntry> entries;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RegisterTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
        }

        /// <summary>
        /// Length is passed separately from data, so it need not match data.Length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(string name, uint address, byte[] data, int length)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetCount()
        {
            return 0;
        }

        /// <summary>
        /// Same signature as DeviceConnection.Read, so callers can read from either one the same
        /// way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Read(ref int[] values, int index, string name, uint address, int length)
        {
            return true;
        }

        /// <summary>
        /// The two EDMPCPLLGLHBOFKDEPAIHPOPKAGACCLGCKLO arguments give the source and target forms
        /// for the conversion between data and values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Convert(byte[] data, int[] values, EDMPCPLLGLHBOFKDEPAIHPOPKAGACCLGCKLO source, EDMPCPLLGLHBOFKDEPAIHPOPKAGACCLGCKLO target)
        {
        }

        /// <summary>
        /// Callers must handle a null result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RegisterEntry Find(string name)
        {
            return null;
        }

        /// <summary>
        /// One named memory area: where it starts, how long it is, and its buffer.
        /// </summary>
        public class RegisterEntry
        {
            public object Name;
            public uint Address;
            public object Data;
            public int Length;
            /// <summary>
            /// Caller-supplied object carried along with the entry.
            /// </summary>
            public object Tag;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public RegisterEntry(string name, uint address, byte[] data, int length, object tag)
            {
            }
        }
    }
}
