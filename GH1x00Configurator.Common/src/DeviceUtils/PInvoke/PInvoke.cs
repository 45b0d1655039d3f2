using System;
using System.Runtime.InteropServices;

namespace GH1x00Configurator.Common.DeviceUtils.PInvoke
{
    /// <summary>
    /// Managed layouts of the DEV_BROADCAST_* records that arrive in lParam of WM_DEVICECHANGE.
    /// Read the DEV_BROADCAST_HDR first to learn the device type, then marshal the matching struct.
    /// </summary>
    static class Structures
    {
        /// <summary>
        ///  Contains information about a device interface device. It is a
        ///  variable-length structure and dbcc_name is a variable-length
        ///  array. For ANSI platforms, dbcc_name is declared as a string,
        ///  DBT_DEVICEARRIVAL message. On entry, dbcc_size indicates the
        ///  number of bytes available in the buffer pointed to by 'lParam',
        ///  and 'lParam' points to a 'DEV_BROADCAST_DEVICEINTERFACE'
        ///  structure.  If there is sufficient space for name of the
        ///  device, it is stored, beginning at 'dbcc_name'. For Unicode
        ///  platforms, it is declared as an array of one USHORT character.
        ///  On entry, dbcc_size indicates the number of bytes available in
        ///  the buffer pointed to by 'lParam', and 'lParam' points to a
        ///  'DEV_BROADCAST_DEVICEINTERFACE W'   structure.  If there is
        ///  sufficient space for name of the device, it is stored,
        ///  beginning at 'dbcc_name'.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct DEV_BROADCAST_DEVICEINTERFACE
        {
            /// <summary>Size of the DEV_BROADCAST_DEVICEINTERFACE structure, in bytes.</summary>
            public uint dbcc_size;

            /// <summary>Device type, DBT_DEVTYP_DEVICEINTERFACE, Unicode[Ansi] , .</summary>
            public uint dbcc_devicetype;

            /// <summary>Reserved; do not use.</summary>
            public uint dbcc_reserved;

            /// <summary>GUID for the device interface class.</summary>
            public Guid dbcc_classguid;

            /// <summary>Pointer to a null-terminated string that specifies the name of the device.</summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string dbcc_name;
        }
        /// <summary>
        ///  Contains information about a file handle device.  This
        ///  structure is a  variable-length structure.  The 'dbch_data' is a
        ///  variable-length array of unsigned chars, on entry, dbch_size
        ///  indicates the number of bytes available in the buffer pointed
        ///  to by 'lParam', and 'lParam' points to a
        ///  'DEV_BROADCAST_HANDLE' structure.  If there is sufficient space
        ///  for custom data, it is stored, beginning at 'dbch_data[0]',
        ///  with dbch_nameoffset -1 specifying the offset to the end of the
        ///  last element in the array.
        ///  </summary>
        public struct DEV_BROADCAST_HANDLE
        {
            /// <summary>Size of the DEV_BROADCAST_HANDLE structure, in bytes.</summary>
            public uint dbch_size;

            /// <summary>Device type, DBT_DEVTYP_HANDLE, Unicode[Ansi].</summary>
            public uint dbch_devicetype;

            /// <summary>Reserved; do not use.</summary>
            public uint dbch_reserved;

            /// <summary>Handle to the open file.</summary>
            public IntPtr dbch_handle;

            /// <summary>Not documented by Microsoft</summary>
            public IntPtr dbch_hdevnotify;

            /// <summary>GUID used in indicating a Plug and Play event.</summary>
            public Guid dbch_eventguid;

            /// <summary>Buffer offset to the variable length portion of the DEV_BROADCAST_HANDLE structure</summary>
            public Int32 dbch_nameoffset;

            /// <summary>Array of bytes that describes filters and parameters for devices that are remotable.</summary>
            public byte[] dbch_data;
        }

        /// <summary>
        /// Device broadcast header, hold common information used when broadcasting a message
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_HDR
        {
            /// <summary>
            /// The size of the structure, in bytes. 
            /// </summary>
            public uint dbcd_size;

            /// <summary>
            /// Device type contained in this broadcast
            /// </summary>
            public uint dbcd_devicetype;

            /// <summary>
            /// Reserved
            /// </summary>
            public uint dbcd_reserved;
        }

        /// <summary>
        /// Broadcast information for net resources, added or removed
        /// </summary>
        public struct DEV_BROADCAST_NET
        {
            /// <summary>
            /// Size, in bytes, of this structure
            /// </summary>
            public uint dbcn_size;

            /// <summary>
            /// Must be DBT_DEVTYP_NET
            /// </summary>
            public uint dbcn_devicetype;

            /// <summary>
            /// Reserved. 
            /// </summary>
            public uint dbcn_reserved;

            /// <summary>
            /// Reserved.
            /// </summary>
            public uint dbcn_resource;

            /// <summary>
            /// Contains a value that indicates changes in network resources. This parameter can be a combination of the following values. 
            /// </summary>
            public uint dbcn_flags;
        }

        /// <summary>
        /// OEM-defined broadcast header
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_OEM
        {
            /// <summary>
            /// Size, in bytes, of the structure, the variable-length OEM specified data array, plus any other fields.
            /// </summary>
            public uint dbco_size;

            /// <summary>
            /// Must be DBT_DEVTYP_OEM
            /// </summary>
            public uint dbco_devicetype;

            /// <summary>
            /// Reserved. 
            /// </summary>
            public uint dbco_reserved;

            /// <summary>
            /// An OEM-assigned value that identifies the OEM-defined device type.
            /// </summary>
            public uint dbco_identifier;

            /// <summary>
            /// Number of bytes in the array pointed to by the dbco_data member.
            /// </summary>
            public uint dbco_suppfunc;
        }

        /// <summary>
        /// Port broadcast such as a serial port arrival; dbcp_name holds the port name, read inline
        /// up to 512 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct DEV_BROADCAST_PORT
        {
            /// <summary>
            /// Total bytes of the record, including the variable-length name.
            /// </summary>
            public uint dbcp_size;
            /// <summary>
            /// DBT_DEVTYP_PORT for this record.
            /// </summary>
            public uint dbcp_devicetype;
            public uint dbcp_reserved;
            /// <summary>
            /// CharSet.Auto marshals the name as Unicode on current Windows, matching the wide form
            /// of the record.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string dbcp_name;
        }

        /// <summary>
        ///  Contains information about a logical volume. 
        /// </summary>
        public struct DEV_BROADCAST_VOLUME
        {
            /// <summary>Size of this structure, in bytes.</summary>
            public uint dbcv_size;

            /// <summary>Device type, DBT_DEVTYP_VOLUME.</summary>
            public uint dbcv_devicetype;

            /// <summary>Reserved.</summary>
            public uint dbcv_reserved;

            /// <summary>Bit-mask of logical units. Each bit represents a different logical volume, using "A" (1) - "Z" (26).</summary>
            public uint dbcv_unitmask;

            /// <summary>Volume type/flags.</summary>
            public ushort dbcv_flags;
        }
    }

    /// <summary>
    /// Win32 values for device-change notifications; they must match the system headers exactly.
    /// </summary>
    internal static class Constants
    {
        #region Windows Message Constants

        /// <summary>
        /// Message whose wParam holds one of the DBT_* event codes below.
        /// </summary>
        public const int WM_DEVICECHANGE = 0x0219;        // device change event      

        #endregion

        #region Device Change Event Constants

        /// <summary>
        /// Sent without an lParam record, so no broadcast struct should be read for it.
        /// </summary>
        public const int DBT_DEVNODES_CHANGED = 0x0007;
        public const int DBT_DEVICEARRIVAL = 0x8000;      // system detected a new device        
        public const int DBT_DEVICEQUERYREMOVE = 0x8001;  // wants to remove, may fail
        public const int DBT_DEVICEQUERYREMOVEFAILED = 0x8002;    // removal aborted
        public const int DBT_DEVICEREMOVEPENDING = 0x8003;        // about to remove, still avail.
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;       // device is gone      
        public const int DBT_DEVICETYPESPECIFIC = 0x8005;         // type specific event
        public const int DBT_CUSTOMEVENT = 0x8006;        // user-defined event

        #endregion

        #region DEV_BROADCASE_HEADER dbcd_devicetype id

        /// <summary>
        /// Values of dbcd_devicetype in DEV_BROADCAST_HDR that select which broadcast struct lParam
        /// points to.
        /// </summary>
        public const uint DBT_DEVTYP_OEM = 0x00000000;  // oem-defined device type
        public const uint DBT_DEVTYP_DEVNODE = 0x00000001;// devnode number
        public const uint DBT_DEVTYP_VOLUME = 0x00000002;// logical volume
        public const uint DBT_DEVTYP_PORT = 0x00000003;  // serial, parallel
        public const uint DBT_DEVTYP_NET = 0x00000004;  // network resource
        public const uint DBT_DEVTYP_DEVICEINTERFACE = 0x00000005;// device interface class
        public const uint DBT_DEVTYP_HANDLE = 0x00000006;// file system handle

        #endregion

        #region DBT_DEVTYP_VILUME Flags id

        /// <summary>
        /// Change affects media in drive. 
        /// If not set, change affects physical device or drive.
        /// </summary>
        public const ushort DBTF_MEDIA = 0x0001;

        /// <summary>
        ///  Indicated a network volume 
        /// </summary>
        public const ushort DBTF_NET = 0x0002;

        #endregion
    }
}
