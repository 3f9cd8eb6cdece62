/*
 * Represents one allocated storage block by its handle, name and size, and forwards removal, reads
 * and writes to the AmtStorageWrapper that created it, which owns the session those calls need.
 */
using System;

namespace RALSATOR.RemoteStack
{
    public class AmtStorageBlock
    {
        public AmtStorageWrapper Storage;
        public String Name;
        public UInt32 Handle;
        public UInt32 Size;
        public AmtStorageBlock(AmtStorageWrapper storageWrapper, String name, UInt32 handle, UInt32 size)
        {
            Storage = storageWrapper;
            Name = name;
            Handle = handle;
            Size = size;
        }
        public void Remove() { Storage.RemoveBlock(this); }
        public byte[] ReadBlock() { return Storage.ReadBlock(Handle, Size); }
        public bool WriteBlock(byte[] data) { return Storage.WriteBlock(Handle, data); }
    }
}
