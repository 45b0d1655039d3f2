/*
 * Lists the machine's serial port names and classifies each by the driver description of the
 * device behind it. EnumerateCOMPorts lazily walks SerialPort.GetPortNames and, for each port,
 * calls GetDriverProperties, which delegates to the nested Setupapi class. That class enumerates
 * present devices of the COM-port and USB-device interface classes through SetupAPI and reads each
 * device's PortName registry value. For the first match it builds the compatible-driver list to
 * take provider, version and description, wrapped in a DriverProperties object.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using GH1x00Configurator.Common.Config;

namespace GH1x00Configurator.Common
{ 
    public sealed class PortUtils
    {
        private PortUtils() {}

        /// <summary>
        /// Returns driver details of the present device whose registry PortName equals portName,
        /// ignoring case, or null when none matches, a device list cannot be opened or there is no
        /// SetupAPI.
        /// </summary>
        public static DriverProperties GetDriverProperties(string portName)
        {
            try
            {
                return Setupapi.GetDriverProperties(portName);
            }
            catch (DllNotFoundException)
            {
                // No SetupAPI: the driver record cannot be read.
                return null;
            }
        }

        /// <summary>
        /// What a serial port leads to, told by its driver description.
        /// </summary>
        public enum InterfaceType
        {
            Unknown,
            IdentityPort,
            GsmPort
        }

        public static string[] EnumerateCOMPortNames()
        {
            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// Each present port with its interface: the tracker's driver names "GH3000", a modem's
        /// driver names "Modem"; a port without a readable driver record is Unknown.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, InterfaceType>> EnumerateCOMPorts()
        {
            // The iterator is lazy: no port is queried until the caller enumerates, and each port
            // costs a full device scan in GetDriverProperties.
            foreach (string portName in EnumerateCOMPortNames())
            {
                DriverProperties props = GetDriverProperties(portName);

                InterfaceType type = InterfaceType.Unknown;
                if (props != null && props.DeviceName != null)
                {
                    // The GH3000 test is case-sensitive and comes first, so a description
                    // containing both GH3000 and modem counts as IdentityPort. The modem test
                    // ignores case, so "USB modem" gives GsmPort.
                    if (props.DeviceName.Contains("GH3000"))
                        type = InterfaceType.IdentityPort;
                    else if (props.DeviceName.IndexOf("Modem", StringComparison.OrdinalIgnoreCase) >= 0)
                        type = InterfaceType.GsmPort;
                }

                yield return new KeyValuePair<string, InterfaceType>(portName, type);
            }
        }

        /// <summary>
        /// Device interface class GUIDs searched, in this order, by Setupapi.GetDriverProperties.
        /// </summary>
        public static readonly Guid GUID_DEVINTERFACE_COMPORT     = new Guid( 0x86E0D1E0, 0x8089, 0x11D0, 0x9C, 0xE4, 0x08, 0x00, 0x3E, 0x30, 0x1F, 0x73 );
        public static readonly Guid GUID_DEVINTERFACE_USB_DEVICE  = new Guid( 0xA5DCBF10, 0x6530, 0x11D2, 0x90, 0x1F, 0x00, 0xC0, 0x4F, 0xB9, 0x51, 0xED );

        /// <summary>
        /// Holds the Win32 constants, structures and P/Invoke declarations that GetDriverProperties
        /// uses to find a device by its port name.
        /// </summary>
        class Setupapi
        {
            const int ERROR_SUCCESS = 0;
            const uint DIGCF_DEFAULT = 0x00000001;
            const uint DIGCF_PRESENT = 0x00000002;
            const uint DIGCF_ALLCLASSES = 0x00000004;
            const uint DIGCF_PROFILE = 0x00000008;
            const uint DIGCF_DEVICEINTERFACE = 0x00000010;
            const uint DICS_FLAG_GLOBAL = 0x00000001;
            const uint DICS_FLAG_CONFIGSPECIFIC = 0x00000002;
            const uint DICS_FLAG_CONFIGGENERAL = 0x00000004;
            const uint DICS_ENABLE = 0x00000001;
            const uint DICS_DISABLE = 0x00000002;
            const uint DICS_PROPCHANGE = 0x00000003;
            const uint DICS_START = 0x00000004;
            const uint DICS_STOP = 0x00000005;
            const uint DIREG_DEV = 0x00000001;             // Open/Create/Delete device key
            const uint DIREG_DRV = 0x00000002;             // Open/Create/Delete driver key
            const uint DIREG_BOTH = 0x00000004;            // Delete both driver and Device key
            const uint SPDIT_NODRIVER = 0x00000000;
            const uint SPDIT_CLASSDRIVER = 0x00000001;
            const uint SPDIT_COMPATDRIVER = 0x00000002;
            const int  LINE_LEN = 256;
            const uint KEY_QUERY_VALUE = 0x0001;
            const uint KEY_SET_VALUE = 0x0002;
            const uint REG_NONE = 0x00000000;
            const uint REG_SZ = 0x00000001;
            const uint REG_EXPAND_SZ = 0x00000002;
            const uint REG_BINARY = 0x00000003;
            const uint REG_DWORD = 0x00000004;
            const uint REG_DWORD_LITTLE_ENDIAN = 0x00000004;
            const uint REG_DWORD_BIG_ENDIAN = 0x00000005;
            const uint REG_LINK = 0x00000006;
            const uint REG_MULTI_SZ = 0x00000007;
            const uint REG_RESOURCE_LIST = 0x00000008;
            const uint REG_FULL_RESOURCE_DESCRIPTOR = 0x00000009;
            const uint REG_RESOURCE_REQUIREMENTS_LIST = 0x0000000A;
            const uint REG_QWORD = 0x0000000B;
            const uint REG_QWORD_LITTLE_ENDIAN = 0x0000000B;
            /// <summary>
            /// The handle value -1, which SetupDiGetClassDevs and SetupDiOpenDevRegKey return on
            /// failure.
            /// </summary>
            static IntPtr INVALID_HANDLE_VALUE = new IntPtr (-1);

            /// <summary>
            /// cbSize must be set to the marshalled size before SetupDiEnumDeviceInfo fills the
            /// structure; one instance is reused for every index.
            /// </summary>
            struct SP_DEVINFO_DATA 
            {
                 public uint cbSize;
                 public Guid ClassGuid;
                 public uint DevInst;
                 public IntPtr Reserved;
            }

            /// <summary>
            /// Mirrors the native driver information record. CharSet.Auto picks the character width
            /// for the three inline strings, each a fixed buffer of LINE_LEN characters, and
            /// matches the CharSet of SetupDiEnumDriverInfo so both sides agree on the layout.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
            internal struct SP_DRVINFO_DATA 
            {
                public uint cbSize;
                [MarshalAs(UnmanagedType.U4)]
                public DriverType DriverType;
                UIntPtr Reserved;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LINE_LEN)]
                public string Description;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LINE_LEN)]
                public string MfgName;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst=LINE_LEN)]
                public string ProviderName;
                public System.Runtime.InteropServices.ComTypes.FILETIME DriverDate;
                /// <summary>
                /// Four 16-bit version parts packed into one 64-bit value, most significant first;
                /// GetDriverProperties unpacks them.
                /// </summary>
                public ulong DriverVersion;
                public override string ToString()
                {
                    return string.Format("Description={0}, MfgName={1}, ProviderName={2}, DriverDate={3}, DriverVersion={4}", Description, MfgName, ProviderName, DriverDate, DriverVersion);
                }
            }

            internal enum DriverType : uint 
            {
                NoDriver       = SPDIT_NODRIVER,
                ClassDriver    = SPDIT_CLASSDRIVER,
                CompatibleDriver  = SPDIT_COMPATDRIVER,
            }

            [DllImport("setupapi.dll", SetLastError = true)]
            static extern IntPtr SetupDiGetClassDevs(
                ref Guid ClassGuid,        
                int Enumerator,        
                IntPtr hwndParent,    
                uint Flags            
                );

            [DllImport("setupapi.dll", SetLastError = true)]
            static extern bool SetupDiEnumDeviceInfo(
                IntPtr DeviceInfoSet,  
                uint MemberIndex,      
                ref SP_DEVINFO_DATA DeviceInfoData  
                );

            [DllImport("setupapi.dll", SetLastError = true, CharSet=CharSet.Auto)]
            static extern bool SetupDiDestroyDeviceInfoList(
                IntPtr DeviceInfoSet  
                );

            [DllImport("setupapi.dll", CharSet=CharSet.Auto, SetLastError=true)]
            static extern IntPtr SetupDiOpenDevRegKey(
				IntPtr DeviceInfoSet,         
				ref SP_DEVINFO_DATA DeviceInfoData,  
				uint Scope,                  
				uint HwProfile,              
				uint KeyType,                
				uint samDesired              
				);

            [DllImport("setupapi.dll", SetLastError = true)]
            static extern bool SetupDiBuildDriverInfoList(
				IntPtr DeviceInfoSet,
				ref SP_DEVINFO_DATA DeviceInfoData,  
				[MarshalAs(UnmanagedType.U4)]
				DriverType DriverType
				);

            [DllImport("setupapi.dll", SetLastError = true)]
            static extern bool SetupDiDestroyDriverInfoList (
				IntPtr DeviceInfoSet,               
				ref SP_DEVINFO_DATA DeviceInfoData, 
				[MarshalAs(UnmanagedType.U4)]
				DriverType DriverType
				);

            [DllImport ("setupapi.dll", CharSet=CharSet.Auto, SetLastError = true)]
			static extern bool SetupDiEnumDriverInfo(
				IntPtr DeviceInfoSet,               
				ref SP_DEVINFO_DATA DeviceInfoData, 
				[MarshalAs(UnmanagedType.U4)]
				DriverType DriverType,       
				uint MemberIndex,                   
				[In, Out]ref SP_DRVINFO_DATA DriverInfoData
				);

            [DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError = true)]
            static extern int RegQueryValueEx(
				IntPtr hKey,           
				string lpValueName, 
				uint lpReserved,      
				out uint lpType,         
				System.Text.StringBuilder lpData,         
				ref uint lpcbData  
				);

			[DllImport("advapi32.dll", SetLastError = true)]
			static extern int RegCloseKey(
				IntPtr hKey
				);

            [DllImport("kernel32.dll", SetLastError = true)]
            static extern bool FileTimeToSystemTime(
                ref System.Runtime.InteropServices.ComTypes.FILETIME lpFileTime, 
                ref TimeZone.SYSTEMTIME lpSystemTime
                );

			/// <summary>
			/// Each GUID gets its own device information list, which is destroyed before the next
			/// one is opened. The returned props come from whichever device matched, and props
			/// stays null when no device matched.
			/// </summary>
			internal static DriverProperties GetDriverProperties(string portName)
			{
			    DriverProperties props = null;
			    Guid[] guids = {
                                PortUtils.GUID_DEVINTERFACE_COMPORT,
                                PortUtils.GUID_DEVINTERFACE_USB_DEVICE
                            };
		        foreach (Guid guid in guids)
		        {
					// Copied to a local because a foreach iteration variable cannot be passed by
					// ref.
					Guid g = guid;    

					uint i;
					// DIGCF_PRESENT limits the list to currently attached devices, and
					// DIGCF_DEVICEINTERFACE makes the GUID an interface class rather than a setup
					// class.
					IntPtr hDevInfo = SetupDiGetClassDevs( ref g, 0, System.IntPtr.Zero, DIGCF_PRESENT|DIGCF_DEVICEINTERFACE ); 
			            if( hDevInfo == INVALID_HANDLE_VALUE )
			            {
			                return null;
			            }
					
					SP_DEVINFO_DATA data = new SP_DEVINFO_DATA(); 
					data.cbSize = (uint) Marshal.SizeOf(data);
					// The enumeration call is evaluated before the props check. After a match,
					// each later loop therefore stops after one more call, and a loop also ends
					// when no device exists at index i.
					for( i=0; SetupDiEnumDeviceInfo(hDevInfo, i, ref data) && props==null; i++ )
					{
						// Opens the device's hardware key (DIREG_DEV) with query access only,
						// where the PortName value is kept.
						IntPtr hDeviceRegistryKey = SetupDiOpenDevRegKey( hDevInfo, ref data, DICS_FLAG_GLOBAL, 0, DIREG_DEV, KEY_QUERY_VALUE );
						
						if( hDeviceRegistryKey != INVALID_HANDLE_VALUE )
						{
							// lpcbData is a byte count: 256 bytes hold 256 single-byte characters
							// but only 128 UTF-16 ones, and RegQueryValueEx overwrites it with the
							// size actually returned.
							uint lpcbData = LINE_LEN; 
							
							StringBuilder lpData = new StringBuilder (LINE_LEN);
							uint lpType = 0;
							
							// Only a string-typed PortName is compared; a missing value or any
							// other type skips the device.
							if( RegQueryValueEx( hDeviceRegistryKey, "PortName", 0, out lpType, lpData, ref lpcbData ) == ERROR_SUCCESS && lpType == REG_SZ )
							{
								// Case-insensitive match, so "com3" matches a registry value of
								// "COM3".
								if( lpData.ToString().Equals(portName, StringComparison.InvariantCultureIgnoreCase) )
								{
									// The compatible-driver list must exist before
									// SetupDiEnumDriverInfo can read from it. It is destroyed
									// below whether or not an entry was read.
									SetupDiBuildDriverInfoList (hDevInfo, ref data, DriverType.CompatibleDriver);
									
									SP_DRVINFO_DATA drvInfo = new SP_DRVINFO_DATA();
                                    // In a 64-bit process this reports eight bytes less than
                                    // Marshal.SizeOf gives, and in a 32-bit one four bytes less.
                                    drvInfo.cbSize = (uint)(Marshal.SizeOf(drvInfo) - UIntPtr.Size);
  									// Only index 0, the first compatible driver, is read.
  									if( SetupDiEnumDriverInfo( hDevInfo, ref data, DriverType.CompatibleDriver, 0, ref drvInfo) )
									{
                                        TimeZone.SYSTEMTIME sysDate = new TimeZone.SYSTEMTIME();
                                        FileTimeToSystemTime(ref drvInfo.DriverDate, ref sysDate);

                                        // Splits the packed version assuming little-endian byte
                                        // order, where bytes 6 and 7 are the top 16 bits, so
                                        // 0x0001000200030004 becomes 1.2.3.4.
                                        byte[] bytes = BitConverter.GetBytes(drvInfo.DriverVersion);
                                        ushort vMajorPart = (ushort)((bytes[7] << 8) + bytes[6]);
                                        ushort vMinorPart = (ushort)((bytes[5] << 8) + bytes[4]);
                                        ushort vBuildPart = (ushort)((bytes[3] << 8) + bytes[2]);
                                        ushort vRevisionPart = (ushort)((bytes[1] << 8) + bytes[0]);

                                        // DeviceName takes the driver description, which
                                        // EnumerateCOMPorts classifies.
                                        props = new DriverProperties(drvInfo.ProviderName,
                                                                    new DateTime(sysDate.Year, sysDate.Month, sysDate.Day, sysDate.Hour, sysDate.Minute, sysDate.Second),
                                                                    new Version(vMajorPart, vMinorPart, vBuildPart, vRevisionPart),
                                                                    drvInfo.Description);
									}
									SetupDiDestroyDriverInfoList (hDevInfo, ref data, DriverType.CompatibleDriver); 
								} 
							}
							
							// Closed for every key that opened, whether or not its port name
							// matched.
							RegCloseKey( hDeviceRegistryKey );
						}
					}
					SetupDiDestroyDeviceInfoList( hDevInfo );
		        }
			    return props;
			}
        }

        /// <summary>
        /// Snapshot of the driver provider, version and description; only DeviceName can be changed
        /// after construction.
        /// </summary>
        public class DriverProperties
        {
            private string providerName;
            private Version version;
            private string deviceName = "";

            internal DriverProperties(string providerName,
                                      DateTime driverDate,
                                      Version version,
                                      string devName)
            {
                this.providerName = providerName;
                this.version = version;
                this.deviceName = devName;
            }

            public string ProviderName
            {
                get { return providerName; }
            }

            public Version Version
            {
                get { return version; }
            }

            public string DeviceName
            {
                get { return deviceName; }
                set { deviceName = value; }
            }
        }
   }
}
