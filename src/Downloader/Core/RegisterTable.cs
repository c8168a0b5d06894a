/*
 * Keeps a list of named byte blocks, each tied to a start address, and reads address ranges out of
 * them as int values. Read finds an entry by name, checks the range against the entry's start and
 * Length, copies the bytes, widens them through Convert and writes them into the caller's array at
 * the given index.
 */
namespace Downloader.Core
{
    using Downloader;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public partial class RegisterTable
    {
        private List<RegisterTable.RegisterEntry> entries;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RegisterTable()
        {
            entries = new List<RegisterTable.RegisterEntry>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            entries.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(string name, uint address, byte[] data, int length)
        {
            // Duplicates are not checked, and Find returns the first entry with a name, so a later
            // entry with the same name is never read.
            entries.Add(new RegisterEntry(name, address, data, length, null));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetCount()
        {
            return entries.Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Read(ref int[] values, int index, string name, uint address, int length)
        {
            RegisterEntry entry = Find(name);
            // The offset plus length is summed as long so large values cannot wrap. For an entry
            // at 100 with Length 8, address 104 with length 4 passes (4+4=8), while 106 with
            // length 4 fails (10>8).
            if (entry == null || address < entry.Address || length < 0 || (long)address - entry.Address + length > entry.Length)
            {
                return false;
            }
            byte[] data = new byte[length];
            // Length is the declared size, so if Data is shorter this copy throws.
            Array.Copy((byte[])entry.Data, address - entry.Address, data, 0, length);
            int[] read = new int[length];
            Convert(data, read, RegisterFormat.Byte, RegisterFormat.Int);
            if (values == null || values.Length < index + length)
            {
                // Array.Resize creates the array when it is null or grows it to index+length,
                // keeping existing elements. On a false return, values is left as passed.
                Array.Resize(ref values, index + length);
            }
            Array.Copy(read, 0, values, index, length);
            return true;
        }

        /// <summary>
        /// The two RegisterFormat arguments give the source and target forms
        /// for the conversion between data and values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Convert(byte[] data, int[] values, RegisterFormat source, RegisterFormat target)
        {
            if (source == target)
            {
                return;
            }
            for (int i = 0; i < Math.Min(data.Length, values.Length); i++)
            {
                if (source == RegisterFormat.Byte)
                {
                    values[i] = data[i];
                }
                else
                {
                    // Any source other than Byte copies values into data and keeps only the low 8
                    // bits, so 300 becomes 44.
                    data[i] = (byte)values[i];
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RegisterEntry Find(string name)
        {
            return entries.Find(entry => (string)entry.Name == name);
        }

        public class RegisterEntry
        {
            public object Name;
            public uint Address;
            public object Data;
            public int Length;
            public object Tag;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public RegisterEntry(string name, uint address, byte[] data, int length, object tag)
            {
                Name = name;
                Address = address;
                Data = data;
                Length = length;
                Tag = tag;
            }
        }
    }
}
