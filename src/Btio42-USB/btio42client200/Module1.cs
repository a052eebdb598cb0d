/*
 * Holds the static state shared by the client and declares the Win32 calls it uses to find a
 * device through SetupAPI, open it with CreateFileW, move bytes with ReadFile and WriteFile, and
 * request device-change notifications. The attach flags, both handles and Mode are shared by every
 * form and test. The tests reset them before each run and read them afterwards. The native structs
 * mirror their Win32 layouts and are passed by pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace btio42client
{
	public static unsafe class Module1
	{
		/// <summary>
		/// The tests expect 1 once a device has been found and opened, and 0 otherwise.
		/// </summary>
		public static int Attached;
		public static int AttachedButBroken;
		/// <summary>
		/// The tests treat both null and -1 as no open handle, because CreateFileW returns -1 on
		/// failure.
		/// </summary>
		public static void* WriteHandle;
		public static void* ReadHandle;
		public static void* DeviceInterfaceDetail;
		public static int Mode;
		public static byte[] InReport = new byte[65];
		public static Guid HidGuid = new Guid("4d1e55b2-f16f-11cf-88cb-001111000030");

		/// <summary>
		/// SetupAPI requires cbSize to hold the struct size before each call. Reserved is
		/// pointer-sized so the layout matches on both 32-bit and 64-bit processes.
		/// </summary>
		public struct SP_DEVICE_INTERFACE_DATA
		{
			public uint cbSize;
			public Guid InterfaceClassGuid;
			public uint Flags;
			public UIntPtr Reserved;
		}

		public struct SP_DEVINFO_DATA
		{
			public uint cbSize;
			public Guid ClassGuid;
			public uint DevInst;
			public UIntPtr Reserved;
		}

		public struct DEV_BROADCAST_DEVICEINTERFACE_W
		{
			public uint dbcc_size;
			public uint dbcc_devicetype;
			public uint dbcc_reserved;
			public Guid dbcc_classguid;
			/// <summary>
			/// Holds only the first character of the variable-length name; the rest lies past the
			/// end of this struct.
			/// </summary>
			public char dbcc_name;
		}

		[DllImport("kernel32.dll")]
		public static extern void* CreateFileW(char* lpFileName, uint dwDesiredAccess, uint dwShareMode, void* lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, nint hTemplateFile);

		[DllImport("kernel32.dll")]
		public static extern uint GetLastError();

		[DllImport("kernel32.dll")]
		public static extern int CloseHandle(void* hObject);

		[DllImport("kernel32.dll")]
		public static extern int WriteFile(void* hFile, byte* lpBuffer, uint nNumberOfBytesToWrite, uint* lpNumberOfBytesWritten, void* lpOverlapped);

		[DllImport("kernel32.dll")]
		public static extern int ReadFile(void* hFile, byte* lpBuffer, uint nNumberOfBytesToRead, uint* lpNumberOfBytesRead, void* lpOverlapped);

		[DllImport("setupapi.dll")]
		public static extern void* SetupDiGetClassDevsW(Guid* ClassGuid, char* Enumerator, void* hwndParent, uint Flags);

		[DllImport("setupapi.dll")]
		public static extern int SetupDiEnumDeviceInterfaces(void* DeviceInfoSet, SP_DEVINFO_DATA* DeviceInfoData, Guid* InterfaceClassGuid, uint MemberIndex, SP_DEVICE_INTERFACE_DATA* DeviceInterfaceData);

		/// <summary>
		/// Usually called twice: first with a null buffer to learn RequiredSize, then with a buffer
		/// of that size.
		/// </summary>
		[DllImport("setupapi.dll")]
		public static extern int SetupDiGetDeviceInterfaceDetailW(void* DeviceInfoSet, SP_DEVICE_INTERFACE_DATA* DeviceInterfaceData, void* DeviceInterfaceDetailData, uint DeviceInterfaceDetailDataSize, uint* RequiredSize, SP_DEVINFO_DATA* DeviceInfoData);

		[DllImport("setupapi.dll")]
		public static extern int SetupDiGetDeviceRegistryPropertyW(void* DeviceInfoSet, SP_DEVINFO_DATA* DeviceInfoData, uint Property, uint* PropertyRegDataType, byte* PropertyBuffer, uint PropertyBufferSize, uint* RequiredSize);

		[DllImport("setupapi.dll")]
		public static extern int SetupDiDestroyDeviceInfoList(void* DeviceInfoSet);

		[DllImport("user32.dll")]
		public static extern void* RegisterDeviceNotificationW(void* hRecipient, DEV_BROADCAST_DEVICEINTERFACE_W* NotificationFilter, uint Flags);
	}
}
