/*
 * Declares Windows Remote Access Service (RAS) interop structures and field-size limits for
 * dial-up entries and connections. CharSet.Auto makes strings marshal as Unicode on current
 * Windows, and each ByValTStr length is the matching RAS maximum plus one for the terminator.
 */
using System;
using System.Runtime.InteropServices;

namespace dradavo.Desktop.FingerScanner.Dailup
{
	/// <summary>
	/// Data4 is eight inline bytes, making the struct 16 bytes like a native GUID.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct GUID
	{
		public UInt32 Data1;
		public UInt16 Data2;
		public UInt16 Data3;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
		public Byte[] Data4;
	}

	/// <summary>
	/// dwSize has to be set to this struct's marshaled size before it goes to the RAS API, which
	/// uses it to recognise the layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct RasEntryName
	{
		public Int32 dwSize;
		/// <summary>
		/// 21 characters inline: the 20-character maximum entry name plus its terminator.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (Int32)RasFieldSizeConstants.RAS_MaxEntryName + 1)]
		public String szEntryName;
	}


	internal enum RasFieldSizeConstants
	{
		RAS_MaxDeviceType = 16,
		RAS_MaxPhoneNumber = 128,
		RAS_MaxIpAddress = 15,
		RAS_MaxIpxAddress = 21,
		RAS_MaxEntryName = 20,
		//1 extra for nulls
		RAS_MaxDeviceName = 32,
		RAS_MaxCallbackNumber = 48,
		RAS_MaxAreaCode = 10,
		RAS_MaxPadType = 32,
		RAS_MaxX25Address = 200,
		RAS_MaxFacilities = 200,
		RAS_MaxUserData = 200,
		RAS_MaxReplyMessage = 1024,
		RAS_MaxDnsSuffix = 256,

		UNLEN = 256,
		PWLEN = 256,
		DNLEN = 15,
	}

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	internal struct LUID
	{
		private Int32 LowPart;
		private Int32 HighPart;
	}

	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)] 
	internal struct RASCONN
	{ 
		public Int32 dwSize; 
		public IntPtr hrasconn; 
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=(Int32)RasFieldSizeConstants.RAS_MaxEntryName + 1)] 
		public String szEntryName; 
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=(Int32)RasFieldSizeConstants.RAS_MaxDeviceType + 1)]
		public String szDeviceType; 
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=(Int32)RasFieldSizeConstants.RAS_MaxDeviceName + 1)]
		public String szDeviceName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public String szPhonebook; 
		public Int32 dwSubEntry; 
		public GUID guidEntry; 
	} 
}
