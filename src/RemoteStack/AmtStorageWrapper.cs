/*
 * Wraps a native storage library through P/Invoke. The constructor registers an application
 * session, and an instance can then allocate, list, read, write and remove blocks and manage
 * permission groups on them. A static counter shared by all instances makes the first Connect
 * initialize the library and COM for the thread, and the last Dispose tear them down. Every native
 * call after registration passes the session handle sh, so Connect must succeed before the other
 * methods can do anything. Strings are sent to native code as hand-built, length-prefixed UTF-16
 * records in unmanaged memory, and block and group attributes are read back from records at fixed
 * offsets.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace RALSATOR.RemoteStack
{
    /*
     * AMT Storage
     */

    public class AmtStorageWrapper
    {
        const uint VARIABLE_ARRAY = 200;
        /// <summary>
        /// Capacity of the handle buffer in GetBlockList, so at most 20 block handles are fetched
        /// per call; it is also the initial count the native call is told the buffer holds.
        /// </summary>
        const uint MAX_ENUM_HANDLES = 20;
        /// <summary>
        /// Status codes returned by the native calls; the code here only ever compares a result
        /// with SUCCESS and treats any other value as failure.
        /// </summary>
        enum AmtStorageStatus
        {
            SUCCESS = 0,
            INTERNAL_ERROR = 1,  // an unexpected error occurred
            NOT_READY = 2,  // this may indicate that the setup is incomplete or not ready to handle PTUI flash requests
            INVALID_PT_MODE = 3,  // returned when the HW is not in the required mode (ENTERPRISE or ZTC)
            INVALID_MESSAGE_LENGTH = 4,  // bad length byte for FlashEraseBlock
            TABLE_FINGERPRINT_NOT_AVAILABLE = 5,
            //
            // ISV Storage Service Error Codes
            //
            INTEGRITY_CHECK_FAILED = 6,
            UNSUPPORTED_ISVS_VERSION = 7,
            APPLICATION_NOT_REGISTERED = 8,
            INVALID_REGISTRATION_DATA = 9,
            APPLICATION_DOES_NOT_EXIST = 10,
            NOT_ENOUGH_STORAGE = 11,
            INVALID_NAME = 12,
            BLOCK_DOES_NOT_EXIST = 13,
            INVALID_BYTE_OFFSET = 14,
            INVALID_BYTE_COUNT = 15,
            NOT_PERMITTED = 16,
            NOT_OWNER = 17,
            BLOCK_LOCKED_BY_OTHER = 18,
            BLOCK_NOT_LOCKED = 19,
            INVALID_GROUP_PERMISSIONS = 20,
            GROUP_DOES_NOT_EXIST = 21,
            INVALID_MEMBER_COUNT = 22,
            MAX_LIMIT_REACHED = 23,

            INVALID_AUTH_TYPE = 24,

            AUTHENTICATION_FAILED = 25,

            INVALID_DHCP_MODE = 26,
            INVALID_IP_ADDRESS = 27,
            INVALID_DOMAIN_NAME = 28,
            NOT_USED1 = 29,
            REQUEST_UNEXPECTED = 30,                 // notification type unexpected
            INVALID_TABLE_TYPE = 31,                 // table type is not supported
            INVALID_PROVISIONING_MODE = 32,          // given provisioning mode is invalid
            UNSUPPORTED_OBJECT = 33,                 // object in SET is not supported for given table type
            INVALID_TIME = 34,                       // given date is invalid
            INVALID_INDEX = 35,                      // invalid certificate index
            INVALID_PARAMETER = 36,                  // invalid SNMP community parameters
            NOT_USED2 = 37,                          // RCS power commit using PPS is not allowed
            FLASH_WRITE_LIMIT_EXCEEDED = 38,         // table flash write limit exceeded, unable to write at this time

            //
            // Network Interface Specific Errors
            //
            NETWORK_IF_ERROR_BASE = 0x0800,


            //
            // SDK Errors
            //
            SDK_DEFINED_ERROR_BASE = 0x1000,
            SDK_INTERNAL_ERROR = SDK_DEFINED_ERROR_BASE + 0x00,
            SDK_NOT_INITIALIZED = SDK_DEFINED_ERROR_BASE + 0x01,
            SDK_LIB_VERSION_UNSUPPORTED = SDK_DEFINED_ERROR_BASE + 0x02,
            SDK_INVALID_PARAM = SDK_DEFINED_ERROR_BASE + 0x03,
            SDK_RESOURCES = SDK_DEFINED_ERROR_BASE + 0x04,     // ran out of some type of resources
            SDK_HARDWARE_ACCESS_ERROR = SDK_DEFINED_ERROR_BASE + 0x05,      // error accessing PTHI interface
            SDK_REQUESTOR_NOT_REGISTERED = SDK_DEFINED_ERROR_BASE + 0x06,
            SDK_NETWORK_ERROR = SDK_DEFINED_ERROR_BASE + 0x07,    // Check GetLastNetworkError
            SDK_PARAM_BUFFER_TOO_SHORT = SDK_DEFINED_ERROR_BASE + 0x08, // The length of the VARIABLE_ARRAY parameter specified by the caller is too small
            SDK_COM_NOT_INITIALIZED_IN_THREAD = SDK_DEFINED_ERROR_BASE + 0x09,
            SDK_URL_REQUIRED = SDK_DEFINED_ERROR_BASE + 0x0A

        };
        /// <summary>
        /// Version numbers passed by reference to AMTLIB_Initialize on the first connect; being
        /// static they are shared by all instances, and the build number is overwritten through the
        /// native out parameter.
        /// </summary>
        public static UIntPtr LibMajorVersion = new UIntPtr(2u);
        public static UIntPtr LibMinorVersion = new UIntPtr(0u);
        public static UIntPtr LibBuildNumber = new UIntPtr(1u);
        /// <summary>
        /// Count of connections across all instances: Connect increments it and only the call that
        /// brings it to 1 initializes the library; Dispose decrements it and only the call that
        /// brings it to 0 uninitializes.
        /// </summary>
        static int InitCount = 0;

        // Structures
        [StructLayout(LayoutKind.Sequential)]
        public class SESSION_HANDLE
        {
            private SESSION_HANDLE Next;
            private byte[] AppID; // APPLICATION_ID
            private uint AppHandle;
            private uint MessageNumber;
            private uint MaxMtu;
            private byte[] IcvSikTx; // ICV_SIK
            private byte[] IcvSikRx; // ICV_SIK
            private uint LastNetworkError;
            private uint TimeMark;
            private uint TimeRegTimeout;  // register timeout
            private uint LockTimeout;     // flash lock timeout
            private IntPtr TargetUrl;
            private IntPtr Username;      // username for Digest authentication
            private IntPtr Password;      // password for Digest authentication
            private ulong PassLen;
            private Byte IsvsIfMinorVersion;  // ISVS interface minor version
            private IntPtr AuthInfo;          // additional authentication information
        };

        // Defines
        private byte[] ISVS_APPLICATION_ID = new byte[12];
        private byte[] ISVS_HMAC_SHA_1 = new byte[20];
        /// <summary>
        /// Permission levels given to AMTLIB_AddPermissionsGroup for the ReadOnly and ReadWrite
        /// groups created by AddPermissionGroups.
        /// </summary>
        const uint ISVS_GROUP_PERMISSIONS_READ_ONLY = 1;
        const uint ISVS_GROUP_PERMISSIONS_READ_WRITE = 2;
        /// <summary>
        /// Used as the single member value in AddPermissionGroups: ISVS_APPLICATION_NAME_FILTER
        /// when allApps is true, ISVS_VENDOR_NAME_FILTER otherwise.
        /// </summary>
        const uint ISVS_APPLICATION_NAME_FILTER = 0xFFFFFFF0;
        const uint ISVS_VENDOR_NAME_FILTER = 0xFFFFFFF1;
        const uint AmtStorageStatus_INVALID_HANDLE = 0xFFFFFFFF;

        // Declarations
        private string EnterpriseName;
        private string VendorName;
        private string AppName;
        private string TargetUrl;
        private string UserName;
        private string Password;
        private string Authentication;
        /// <summary>
        /// Application handle from AMTLIB_GetCurrentApplicationHandle; GetBlockList passes it as
        /// the block owner application when enumerating blocks.
        /// </summary>
        private UInt32 appHandle;
        /// <summary>
        /// Set only after registration and the handle lookup both succeed; Dispose unregisters the
        /// session only when it is true.
        /// </summary>
        private bool Connected;
        /// <summary>
        /// Session handle from AMTLIB_RegisterApplicationEx; every block and permission call passes
        /// it, so those calls depend on Connect having succeeded.
        /// </summary>
        private IntPtr sh;
        /// <summary>
        /// Owner whose attribute cache RemoveBlock clears before deallocating a block.
        /// </summary>
        private AmtStorage parent;

        [DllImport("ralsator.dll")]
        private static extern Int32 AMTLIB_Test();

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_Initialize(ref UIntPtr LibMajorVersion, ref UIntPtr LibMinorVersion, out UIntPtr LibBuildNumber);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_Uninitialize();

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_InitializeCOMinThread();

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_UninitializeCOMinThread();

        /// <summary>
        /// Registers the application and returns the session handle; username and password are
        /// marshalled as UTF-16, the URL as an ANSI string, and the names are passed as pointers to
        /// records built by CreatePTUString.
        /// </summary>
        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_RegisterApplicationEx(out IntPtr SessionHandle,
            [MarshalAs(UnmanagedType.LPWStr)]string Username,
            [MarshalAs(UnmanagedType.LPWStr)]string Password,
            [MarshalAs(UnmanagedType.LPStr)]string TargetUrl,
            IntPtr MachineUUID,
            IntPtr VendorName, IntPtr AppName, IntPtr EnterpriseName, IntPtr AuthInfo);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetRegisteredApplications(IntPtr SessionHandle, uint StartIndex, out UIntPtr TotalRegisteredAppCount, out UIntPtr AppHandleCount, out IntPtr AppHandles);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetCurrentApplicationHandle(IntPtr SessionHandle, out IntPtr AppHandle);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetApplicationAttributes(byte[] SessionHandle, byte[] ApplicationBeingRequested, ref IntPtr ApplicationAttributes);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_UnregisterApplication(IntPtr SessionHandle);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_RemoveApplication(IntPtr SessionHandle);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetBytesAvailable(IntPtr SessionHandle, out IntPtr BytesAvailable);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_AllocateBlock(IntPtr SessionHandle, uint BytesRequested, bool BlockHidden, IntPtr BlockName, out IntPtr BlockHandle);

        /// <summary>
        /// BlockHandleCount is in and out: the caller sets it to the buffer capacity and reads back
        /// how many handles were written into BlockHandles.
        /// </summary>
        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetAllocatedBlocks(IntPtr SessionHandle, uint BlockOwnerApplication, uint StartIndex, out UIntPtr TotalAllocatedBlockCount, ref UIntPtr BlockHandleCount, IntPtr BlockHandles);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetBlockAttributes(IntPtr SessionHandle, uint BlockHandle, ref IntPtr BlockAttributes);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_DeallocateBlock(IntPtr SessionHandle, uint BlockHandle);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_WriteBlock(IntPtr SessionHandle, uint BlockHandle, uint ByteOffset, uint ByteCount, out UIntPtr BytesWritten, byte[] Data);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_ReadBlock(IntPtr SessionHandle, uint BlockHandle, uint ByteOffset, uint ByteCount, out UIntPtr BytesRead, IntPtr Data);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_LockBlock(IntPtr SessionHandle, uint BlockHandle);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_UnlockBlock(IntPtr SessionHandle, uint BlockHandle);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_SetBlockName(IntPtr SessionHandle, uint BlockHandle, [MarshalAs(UnmanagedType.LPStr)] string BlockName);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_SetBlockVisibility(IntPtr SessionHandle, uint BlockHandle, bool BlockHidden);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_AddPermissionsGroup(IntPtr SessionHandle, uint BlockHandle, uint GroupPermissions, IntPtr GroupName, out IntPtr GroupHandle);

        /// <summary>
        /// GroupHandleCount and GroupHandles are passed by reference, so the values the caller
        /// reads after the call are whatever the native side left in them.
        /// </summary>
        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetPermissionsGroups(IntPtr SessionHandle, uint BlockHandle, uint StartIndex, out IntPtr TotalGroupCount, ref IntPtr GroupHandleCount, ref IntPtr GroupHandles);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetPermissionsGroupAttributes(IntPtr SessionHandle, uint BlockHandle, uint GroupHandle, ref IntPtr GroupAttributes);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_RemovePermissionsGroup(IntPtr SessionHandle, uint BlockHandle, uint GroupHandle);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_SetPermissionsGroupName(IntPtr SessionHandle, uint BlockHandle, uint GroupHandle, [MarshalAs(UnmanagedType.LPStr)] string GroupName);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_SetPermissionsGroupPermissions(IntPtr SessionHandle, uint BlockHandle, uint GroupHandle, IntPtr Permissions);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_AddPermissionsGroupMembers(IntPtr SessionHandle, uint BlockHandle, IntPtr GroupHandle, uint MemberHandleCount, uint[] MemberHandles);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetPermissionsGroupMembers(IntPtr SessionHandle, uint BlockHandle, uint GroupHandle, uint StartIndex, out UIntPtr TotalMemberCount, ref UIntPtr MemberHandleCount, out IntPtr MemberHandles);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_RemovePermissionsGroupMembers(IntPtr SessionHandle, uint BlockHandle, uint GroupHandle, uint MemberHandleCount, byte[] MemberHandles);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetTimeoutValues(IntPtr SessionHandle, out UIntPtr RegistrationTimeout, out UIntPtr LockTimeout);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetHostUUID(out IntPtr Uuid);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetAPIVersion([MarshalAs(UnmanagedType.LPWStr)]string Username, [MarshalAs(UnmanagedType.LPWStr)]string Password, string TargetUrl, out IntPtr Version);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetAPIVersionEx(IntPtr Version,
            [MarshalAs(UnmanagedType.LPWStr)]string Username,
            [MarshalAs(UnmanagedType.LPWStr)]string Password,
            [MarshalAs(UnmanagedType.LPStr)]string TargetUrl,
            IntPtr AuthInfo);

        [DllImport("ralsator.dll")]
        private static extern AmtStorageStatus AMTLIB_GetBlockWriteEraseLimit(byte[] SessionHandle, byte[] BlockHandle, out UIntPtr WriteEraseLimit);

        [DllImport("ralsator.dll")]
        private static extern void AMTLIB_GetLastNetworkError(IntPtr SessionHandle, out UIntPtr NetworkError);

        // Structures
        [StructLayout(LayoutKind.Sequential)]
        public struct PTSDK_UNICODE_STRING
        {
            /// <summary>
            /// Byte count of the string without its terminator; CreatePTUString writes the same
            /// three fields by hand, at offsets 0, 2 and 4.
            /// </summary>
            private ushort Length;
            private ushort MaximumLength;
            private IntPtr Buffer;
        };

        [StructLayout(LayoutKind.Sequential)]
        public struct PTSDK_BLOCK_ATTRIBUTES
        {
            /// <summary>
            /// GetBlockList reads a block's size from offset 0 of the attribute record, where this
            /// field sits, and the name length and pointer from offsets 8 and 12.
            /// </summary>
            public UInt32 BlockSize;
            public UInt32 BlockHidden;
            public IntPtr BlockName;
        };

        [StructLayout(LayoutKind.Sequential)]
        public struct CERT_CONTEXT
        {
            public UInt32 dwCertEncodingType;
            public IntPtr pbCertEncoded;
            public Int32 cbCertEncoded;
            public IntPtr pCertInfo;
            public IntPtr hCertStore;
        };

        [StructLayout(LayoutKind.Sequential)]
        private struct ISVS_VERSION
        {
            /// <summary>
            /// Connect reads the API version as two bytes, the major number at offset 0 and the
            /// minor number at offset 1, matching this layout.
            /// </summary>
            private byte MajorNumber;
            private byte MinorNumber;
        };

        [StructLayout(LayoutKind.Sequential)]
        private struct SESSION_AUTHENTICATION_INFO
        {
            private string CertificateName;
            private IntPtr Certificate;
            [MarshalAs(UnmanagedType.Bool)]
            private bool Kerberos;
        };

        // Code
        public AmtStorageWrapper(AmtStorage parent, String EnterpriseName, String VendorName, String AppName, String TargetUrl, String UserName, String Password, String Authentication)
        {
            this.parent = parent;
            this.EnterpriseName = EnterpriseName;
            this.VendorName = VendorName;
            this.AppName = AppName;
            this.TargetUrl = TargetUrl;
            this.UserName = UserName;
            this.Password = Password;
            this.Authentication = Authentication;
            // Connects immediately; the bool result of Connect is dropped here, so after a failed
            // connection Connected stays false.
            Connect();
        }

        /// <summary>
        /// This gives access the handle to be used for block creation.
        /// Use this handle to create a block.
        /// </summary>
        /// <returns>the valid application handle for this SDK instance.</returns>
        public UInt32 GetHandle()
        {
            return appHandle;  // return the appHandle
        }

        /// <summary>
        /// Initializes the shared library on first use, then registers this instance and fetches
        /// its application handle; returns false at the first failing step, and true only when sh
        /// and appHandle are both set.
        /// </summary>
        private bool Connect()
        {
            AmtStorageStatus ret;
            // Pre-increment: only the instance that moves InitCount from 0 to 1 runs library and
            // COM setup; later instances go straight to registration.
            if (++InitCount == 1)
            {

                // Initialize the AmtStorage shared library
                if (AMTLIB_Initialize(ref LibMajorVersion, ref LibMinorVersion, out LibBuildNumber) != AmtStorageStatus.SUCCESS)
                {
                    return false;
                }

                if (AMTLIB_InitializeCOMinThread() != AmtStorageStatus.SUCCESS)
                {
                    return false;
                }

                // Unmanaged buffer the native call fills with the API version; only its first two
                // bytes are read before it is freed.
                IntPtr versionP = Marshal.AllocHGlobal(16);
                ret = AMTLIB_GetAPIVersionEx(versionP, UserName, Password, TargetUrl, IntPtr.Zero);

                Byte MajorNumber = Marshal.ReadByte(versionP, 0);
                Byte MinorNumber = Marshal.ReadByte(versionP, 1);
                Marshal.FreeHGlobal(versionP);

                // Abandons setup and resets InitCount to 0 only when the major byte is not 1 and
                // the minor byte is also not 3; for example, version 1.0 or 2.3 continues, while
                // 2.0 stops.
                if (MajorNumber != 1 && MinorNumber != 3)
                {
                    InitCount = 0;
                    return false;
                }
            }

            // Names are passed to native code as unmanaged UTF-16 records; all three are freed
            // right after the registration call returns, whether or not it succeeded.
            IntPtr enterprisePtr = CreatePTUString(EnterpriseName);
            IntPtr vendorPtr = CreatePTUString(VendorName);
            IntPtr appPtr = CreatePTUString(AppName);

            sh = IntPtr.Zero;
            ret = AMTLIB_RegisterApplicationEx(out sh, UserName, Password, TargetUrl, IntPtr.Zero, vendorPtr, appPtr, enterprisePtr, IntPtr.Zero);
            FreePTUString(vendorPtr);
            FreePTUString(appPtr);
            FreePTUString(enterprisePtr);

            if (ret != AmtStorageStatus.SUCCESS)
            {
                return false;
            }

            // Getting the app handle
            IntPtr ah = IntPtr.Zero;
            // The application handle is looked up through the session just registered.
            ret = AMTLIB_GetCurrentApplicationHandle(sh, out ah);  // this is the apphandle we'll use for creating blocks

            if (ret != AmtStorageStatus.SUCCESS)
            {
                return false;
            }

            // The handle comes back pointer-sized and is narrowed to the 32-bit width that every
            // block call takes.
            appHandle = (uint)ah.ToInt32();  // use this handle now to create blocks.
            Connected = true;
            return true;
        }

        /// <summary>
        /// Writes the whole array from offset 0 of the block while the block is locked; the unlock
        /// is attempted even when the write fails, and the result is false if the lock, the write
        /// or the unlock fails.
        /// </summary>
        public bool WriteBlock(uint handle, byte[] data)
        {
            UIntPtr bytesWritten = UIntPtr.Zero;
            UInt32 byteOffset = 0;
            bool result = true;

            // A lock failure returns at once, before any write or unlock.
            if (AMTLIB_LockBlock(sh, handle) != AmtStorageStatus.SUCCESS)
            {
                return false;
            }

            if (AMTLIB_WriteBlock(sh, handle, byteOffset, (uint)data.Length, out bytesWritten, data) != AmtStorageStatus.SUCCESS)
            {
                result = false;
            }

            if (AMTLIB_UnlockBlock(sh, handle) != AmtStorageStatus.SUCCESS)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Reads size bytes from offset 0 while the block is locked and returns them, or null when
        /// locking, reading or unlocking fails or fewer than size bytes come back.
        /// </summary>
        public byte[] ReadBlock(uint handle, uint size)
        {
            byte[] data = null;

            if (AMTLIB_LockBlock(sh, handle) != AmtStorageStatus.SUCCESS)
                return null;

            UIntPtr bytesRead = UIntPtr.Zero;
            uint byteOffset = 0;

            // Unmanaged buffer for the native read; it is freed on every path once it has been
            // allocated.
            IntPtr dataPtr = Marshal.AllocHGlobal((int)size);

            if (AMTLIB_ReadBlock(sh, handle, byteOffset, size, out bytesRead, dataPtr) == AmtStorageStatus.SUCCESS)
            {
                uint bytesReadValue = bytesRead.ToUInt32();

                // A short read counts as failure: with size 64 and 60 bytes read, data stays null.
                if (bytesReadValue == size)
                {
                    data = new byte[size];
                    for (int i = 0; i < bytesReadValue; i++)
                    {
                        data[i] = Marshal.ReadByte(dataPtr, i);
                    }
                }
            }

            Marshal.FreeHGlobal(dataPtr);
            // An unlock failure discards data already read, so the caller sees null.
            if (AMTLIB_UnlockBlock(sh, handle) != AmtStorageStatus.SUCCESS)
            {
                data = null;
            }
            return data;
        }

        /// <summary>
        /// Unregisters this instance's session if it connected, then releases its share of the
        /// library; the last instance to dispose uninitializes COM for the thread and then the
        /// library, the reverse of the order Connect set them up.
        /// </summary>
        public void Dispose()
        {
            if (Connected)
            {
                AMTLIB_UnregisterApplication(sh);
            }

            if (--InitCount == 0)
            {
                AMTLIB_UninitializeCOMinThread();
                AMTLIB_Uninitialize();
            }
        }

        /// <summary>
        /// Builds an empty attribute record for the native attribute calls: a 16-byte record whose
        /// UTF-16 name field starts at offset 8, with Length 0 at offset 8, MaximumLength set to
        /// size at offset 10 and a name-buffer pointer at offset 12. For size 64 the name buffer is
        /// 64 * 2 + 2 = 130 bytes. FreeAttribStruct releases both allocations.
        /// </summary>
        private IntPtr AllocateAttribStruct(int size)
        {
            IntPtr data = Marshal.AllocHGlobal((size * 2) + 2);
            IntPtr str = Marshal.AllocHGlobal(16);
            Marshal.WriteInt16(str, 8, 0);
            Marshal.WriteInt16(str, 10, (short)size);
            Marshal.WriteIntPtr(str, 12, data);

            return str;
        }

        /// <summary>
        /// Frees the name buffer whose pointer sits at offset 12, then the record itself; it
        /// expects a record in the AllocateAttribStruct layout.
        /// </summary>
        private void FreeAttribStruct(IntPtr ptr)
        {
            IntPtr data = Marshal.ReadIntPtr(ptr, 12);
            Marshal.FreeHGlobal(data);
            Marshal.FreeHGlobal(ptr);
        }

        /// <summary>
        /// Encodes the string as UTF-16 little-endian into an unmanaged buffer with a two-byte zero
        /// terminator, and returns a 12-byte record holding Length (bytes without the terminator)
        /// at offset 0, MaximumLength (bytes with it) at 2 and the buffer pointer at 4. For
        /// "ReadOnly", 8 characters give 16 bytes, an 18-byte buffer, Length 16 and MaximumLength
        /// 18. FreePTUString releases both allocations.
        /// </summary>
        private IntPtr CreatePTUString(String strParam)
        {
            UnicodeEncoding ue = new UnicodeEncoding();
            byte[] strParamBytes = ue.GetBytes(strParam);
            short strParamLength = (short)strParamBytes.Length;
            IntPtr data = Marshal.AllocHGlobal(strParamLength + 2);

            Marshal.Copy(strParamBytes, 0, data, strParamLength);
            Marshal.WriteInt16(data, strParamLength, 0);

            IntPtr strPtr = Marshal.AllocHGlobal(12);
            Marshal.WriteInt16(strPtr, 0, strParamLength);
            Marshal.WriteInt16(strPtr, 2, (short)(strParamLength + 2));
            Marshal.WriteIntPtr(strPtr, 4, data);

            return strPtr;
        }

        /// <summary>
        /// Reads the buffer pointer from offset 4 of a CreatePTUString record, frees the buffer,
        /// then frees the record.
        /// </summary>
        private void FreePTUString(IntPtr ptr)
        {
            IntPtr data = Marshal.ReadIntPtr(ptr, 4);
            Marshal.FreeHGlobal(data);
            Marshal.FreeHGlobal(ptr);
        }

        /// <summary>
        /// Asks the native library for a visible block of size bytes under the given name and wraps
        /// the returned handle, or returns null on any non-success status. The AmtStorageBlock
        /// keeps the requested size, which its ReadBlock later uses as the byte count.
        /// </summary>
        public AmtStorageBlock AllocateBlock(String name, UInt32 size)
        {
            IntPtr hBlock = IntPtr.Zero;
            IntPtr namePtr = CreatePTUString(name);

            AmtStorageStatus ret = AMTLIB_AllocateBlock(sh, size, false, namePtr, out hBlock);

            if (ret != AmtStorageStatus.SUCCESS)
            {
                return null;
            }

            return new AmtStorageBlock(this, name, (uint)(hBlock).ToInt32(), size);
        }

        /// <summary>
        /// Clears the parent's attribute cache before the native deallocation, so the cache is
        /// emptied even when deallocation fails; returns true only on SUCCESS.
        /// </summary>
        public Boolean RemoveBlock(AmtStorageBlock block)
        {
            parent.ClearAttributesCache();
            return AMTLIB_DeallocateBlock(sh, block.Handle) == AmtStorageStatus.SUCCESS;
        }

        /// <summary>
        /// Enumerates blocks owned by appHandle starting at index 1, reads each block's attributes
        /// and returns one array slot per handle returned, or null if the enumeration call fails.
        /// </summary>
        public AmtStorageBlock[] GetBlockList()
        {
            AmtStorageStatus ret;
            uint StartIndex = 1;
            UIntPtr TotalAllocatedBlockCount = new UIntPtr(MAX_ENUM_HANDLES);
            // Tells the native call that the buffer holds MAX_ENUM_HANDLES entries; after the call
            // it holds the number of handles actually written, which sizes the result array.
            UIntPtr BlockHandleCount = new UIntPtr(TotalAllocatedBlockCount.ToUInt32());

            // Room for 20 four-byte handles, 80 bytes in all.
            IntPtr BlockHandles = Marshal.AllocHGlobal((int)(MAX_ENUM_HANDLES * sizeof(UInt32)));

            ret = AMTLIB_GetAllocatedBlocks(sh, appHandle, StartIndex, out TotalAllocatedBlockCount, ref BlockHandleCount, BlockHandles);

            if (ret != AmtStorageStatus.SUCCESS)
            {
                return null;
            }

            // TotalAllocatedBlockCount is not used to fetch further pages, so no more blocks are
            // returned than the buffer holds.
            Int32 returnedBlocksCount = (int)BlockHandleCount.ToUInt32();

            AmtStorageBlock[] blockList = new AmtStorageBlock[returnedBlocksCount];
            uint blockHandle;

            for (int i = 0; i < returnedBlocksCount; i++)
            {
                blockHandle = (uint)(Marshal.ReadInt32(BlockHandles, i * 4));

                IntPtr attrPtr = AllocateAttribStruct(64);
                ret = AMTLIB_GetBlockAttributes(sh, blockHandle, ref attrPtr);

                // A block whose attributes cannot be read is skipped, leaving a null entry at
                // position i, so callers must allow null elements.
                if (ret != AmtStorageStatus.SUCCESS)
                {
                    FreeAttribStruct(attrPtr);
                    continue;
                }
                // The name pointer and byte length come from the UTF-16 name field at offsets 12
                // and 8; the length is halved into characters, so a 10-byte name gives 5
                // characters.
                IntPtr namePtr = Marshal.ReadIntPtr(attrPtr, 12);
                Int16 nameLength = Marshal.ReadInt16(attrPtr, 8);

                String blockName = Marshal.PtrToStringUni(namePtr, nameLength / 2);
                UInt32 blockSize = (uint)Marshal.ReadInt32(attrPtr, 0);

                blockList[i] = new AmtStorageBlock(this, blockName, blockHandle, blockSize);
                FreeAttribStruct(attrPtr);
            }

            Marshal.FreeHGlobal(BlockHandles);
            return blockList;
        }

        /// <summary>
        /// Creates a ReadOnly group and then a ReadWrite group on the block, and adds a single
        /// filter member to the ReadWrite group. Returns true only if all three native calls
        /// succeed; a failure stops at that step, and any group already created stays in place.
        /// </summary>
        public Boolean AddPermissionGroups(uint handle, uint appCount, Boolean allApps)
        {
            IntPtr readGroup = IntPtr.Zero;
            IntPtr writeGroup = IntPtr.Zero;
            uint[] handles = new uint[1];

            IntPtr roString = CreatePTUString("ReadOnly");
            IntPtr rwString = CreatePTUString("ReadWrite");

            if (appCount > 8)
            {
                appCount = 8;
            }

            // The ReadOnly group gets no members here; only the ReadWrite group is populated.
            AmtStorageStatus ret = AMTLIB_AddPermissionsGroup(sh, handle, ISVS_GROUP_PERMISSIONS_READ_ONLY, roString, out readGroup);

            if (ret == AmtStorageStatus.SUCCESS)
            {
                ret = AMTLIB_AddPermissionsGroup(sh, handle, ISVS_GROUP_PERMISSIONS_READ_WRITE, rwString, out writeGroup);
                if (ret == AmtStorageStatus.SUCCESS)
                {
                    if (allApps)
                    {
                        handles[0] = ISVS_APPLICATION_NAME_FILTER;
                    }
                    else
                    {
                        handles[0] = ISVS_VENDOR_NAME_FILTER;
                    }

                    // The count 1 matches the single filter value held in handles.
                    ret = AMTLIB_AddPermissionsGroupMembers(sh, handle, writeGroup, 1, handles);

                    if (ret == AmtStorageStatus.SUCCESS)
                    {
                        return true;
                    }
                }
            }

            FreePTUString(roString);

            return false;
        }

        /// <summary>
        /// Creates the same two groups as the other overload, but the ReadWrite group receives the
        /// first handleCount entries of handles, capped at 8: with handleCount 12, only handles[0]
        /// to handles[7] are passed. Returns true only when both group creations and the member
        /// addition succeed.
        /// </summary>
        public Boolean AddPermissionGroups(uint handle, uint handleCount, uint[] handles)
        {
            IntPtr readGroup = IntPtr.Zero;
            IntPtr writeGroup = IntPtr.Zero;

            IntPtr roString = CreatePTUString("ReadOnly");
            IntPtr rwString = CreatePTUString("ReadWrite");

            if (handleCount > 8)
            {
                handleCount = 8;
            }

            AmtStorageStatus ret = AMTLIB_AddPermissionsGroup(sh, handle, ISVS_GROUP_PERMISSIONS_READ_ONLY, roString, out readGroup);

            if (ret == AmtStorageStatus.SUCCESS)
            {
                ret = AMTLIB_AddPermissionsGroup(sh, handle, ISVS_GROUP_PERMISSIONS_READ_WRITE, rwString, out writeGroup);
                if (ret == AmtStorageStatus.SUCCESS)
                {
                    ret = AMTLIB_AddPermissionsGroupMembers(sh, handle, writeGroup, handleCount, handles);
                    if (ret == AmtStorageStatus.SUCCESS)
                    {
                        return true;
                    }
                }
            }

            FreePTUString(roString);

            return false;
        }

        /// <summary>
        /// Lists the block's permission groups starting at index 1 and removes each one; failures
        /// of individual removals are not reported, so the result is false only when the listing
        /// itself fails.
        /// </summary>
        public Boolean RemovePermissionGroups(uint handle)
        {
            IntPtr totalGroupCount;
            // groupHandleCount goes in as 16 and comes back as the number of group handles listed,
            // which bounds the loop.
            IntPtr groupHandleCount = new IntPtr(16);
            IntPtr groupHandles = Marshal.AllocHGlobal(16);
            uint startIndex = 1;
            Boolean ret = true;

            AmtStorageStatus status = AMTLIB_GetPermissionsGroups(sh, handle, startIndex, out totalGroupCount, ref groupHandleCount, ref groupHandles);

            if (status == AmtStorageStatus.SUCCESS)
            {
                Int32 n = groupHandleCount.ToInt32();
                for (int i = 0; i < n; ++i)
                {
                    // Group handles are read as consecutive four-byte values from groupHandles.
                    status = AMTLIB_RemovePermissionsGroup(sh, handle, (uint)Marshal.ReadInt32(groupHandles, i * 4));
                }
            }
            else
            {
                ret = false;
            }

            Marshal.FreeHGlobal(groupHandles);

            return ret;
        }

        /// <summary>
        /// Removes every permission group on the block whose name equals groupName, matching each
        /// group by its attributes. Returns false as soon as the listing, an attribute read or a
        /// removal fails; groups removed before that failure stay removed.
        /// </summary>
        public Boolean RemovePermissionGroupMember(uint handle, String groupName)
        {
            IntPtr totalGroupCount;
            IntPtr groupHandleCount = new IntPtr(16);
            IntPtr groupHandles = Marshal.AllocHGlobal(16);
            uint startIndex = 1;
            Boolean ret = true;

            AmtStorageStatus status = AMTLIB_GetPermissionsGroups(sh, handle, startIndex, out totalGroupCount, ref groupHandleCount, ref groupHandles);

            if (status == AmtStorageStatus.SUCCESS)
            {
                Int32 n = groupHandleCount.ToInt32();
                for (int i = 0; i < n; ++i)
                {
                    uint group = (uint)Marshal.ReadInt32(groupHandles, i * 4);
                    // A new attribute record for each group, freed at the end of the iteration or
                    // on the early returns.
                    IntPtr attrPtr = AllocateAttribStruct(64);

                    status = AMTLIB_GetPermissionsGroupAttributes(sh, handle, group, ref attrPtr);

                    if (status != AmtStorageStatus.SUCCESS)
                    {
                        Marshal.FreeHGlobal(groupHandles);
                        FreeAttribStruct(attrPtr);
                        return false;
                    }

                    IntPtr namePtr = Marshal.ReadIntPtr(attrPtr, 12);
                    // The name is read as a zero-terminated UTF-16 string from the pointer at
                    // offset 12, ignoring the Length field, and compared with ==, which is ordinal
                    // and case-sensitive.
                    String actualGroupName = Marshal.PtrToStringUni(namePtr);

                    if (actualGroupName == groupName)
                    {
                        status = AMTLIB_RemovePermissionsGroup(sh, handle, group);
                        if (status != AmtStorageStatus.SUCCESS)
                        {
                            Marshal.FreeHGlobal(groupHandles);
                            FreeAttribStruct(attrPtr);
                            return false;
                        }
                    }

                    FreeAttribStruct(attrPtr);
                }
            }
            else
            {
                ret = false;
            }

            Marshal.FreeHGlobal(groupHandles);

            return ret;
        }
    }
}
