/*
 * Declares managed mirrors of native biometric reader structures, plus the enums used with them,
 * for passing through P/Invoke marshaling. Every struct uses sequential layout with ANSI strings,
 * so field order, field types and each fixed array or string length decide the native byte
 * offsets; reordering or resizing a field shifts everything after it. ByValArray and ByValTStr
 * fields sit inline at their SizeConst length, while IntPtr fields and unattributed strings hold
 * pointers whose width depends on whether the process is 32- or 64-bit.
 */
using System;
using System.Runtime.InteropServices;
using dradavo.Desktop.FingerScanner.Configuration;

/// <summary>
/// Fixed-size template record; the core and inphase array lengths come from GlobalParams constants,
/// which must stay compile-time constants to be used in the attributes, and changing them changes
/// the struct size.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Template
{
    public UInt32 id;
    public UInt32 employee_id;
    public UInt32 password;
    public Byte sensor_version;
    public Byte template_version;
    /// <summary>
    /// Sixteen raw bytes, not a string, so callers convert to and from text themselves.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public Byte[] name;
    public Byte finger;
    public Byte admin_level;
    public Byte schedule;
    public Byte security_thresh;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
    public Byte[] noise_level;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public Byte[] corramb;
    public Byte reference_x;
    public Byte reference_y;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = GlobalParams.NUM_CORE)]
    public Byte[] ihcore;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = GlobalParams.NUM_CORE)]
    public Byte[] ivcore;
    public Byte temp_xoffset;
    public Byte temp_yoffset;
    public Byte index;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = GlobalParams.PACKED_ARRAY_SIZE)]
    public Byte[] inphase;
}

/// <summary>
/// Eight bytes with no padding: 4 for id, 3 pad bytes, then index.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_AdminList
{
    public UInt32 id;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public Byte[] pad;
    public Byte index;
}

/// <summary>
/// Image header with nine inline image bytes; BII_Raw_Image has the same three leading fields but a
/// pointer to the pixels instead.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Raw
{
    public Int32 nxPix;
    public Int32 nyPix;
    public Int32 bitsPerPixel;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
    public Byte[] pImage;
}

/// <summary>
/// Seven bytes of data padded to 8, because the 2-byte year gives the struct 2-byte alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_DateTime_Struct
{
    public Int16 year;
    public Byte month;
    public Byte day;
    public Byte hour;
    public Byte min;
    public Byte sec;
}

/// <summary>
/// Five 4-byte fields, 20 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Sensor_Param
{
    public UInt32 discharge_time;
    public UInt32 discharge_current;
    public Int32 sensor;
    public Int32 nx;
    public Int32 ny;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Enrolling_Template_Info
{
    public Byte[] template;
    /// <summary>
    /// Embedded by value, so its header and nine image bytes sit inside this struct.
    /// </summary>
    public BII_Raw fingerImage;
    public Int32 quality;
    public Int32 content;
    public Int32 result;
}

/// <summary>
/// pImage is an unmanaged address; the pixel bytes have to be read from that memory, for example
/// with Marshal.Copy.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Raw_Image
{
    public Int32 nxPix;
    public Int32 nyPix;
    public Int32 bitsPerPixel;
    public IntPtr pImage;
}

/// <summary>
/// Laid out to exactly 64 bytes with no padding: 20 bytes of id, index, date and status fields, 16
/// for name, 12 for duration through rsz_5, then 16 for ta_msg.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Transaction_Log_Ex
{
    /// <summary>
    /// Signed in managed code but marshaled as an unsigned 32-bit value, so native ids above
    /// Int32.MaxValue show up as negative numbers.
    /// </summary>
    [MarshalAs(UnmanagedType.U4)]
    public Int32 id;
    public Byte reserved_1;
    public Byte index;
    public UInt16 year;
    public Byte month;
    public Byte day;
    public Byte hour;
    public Byte min;
    public Byte sec;
    public Byte trans_code;
    public Byte flag_port;
    public Byte trans_log_data_1;
    public Byte trans_log_data_2;
    public Byte trans_log_data_3;
    public Byte reserved_2;
    public Byte status;

    /// <summary>
    /// When a managed string is written out, at most 15 characters fit, because the last slot holds
    /// the terminating null.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public String name;
    public UInt16 duration;
    public UInt16 template_size;
    public Int16 error_code;
    public Byte sensor_type;
    public Byte unit_id;
    public Byte admin_level;
    public Byte rsz_3;
    public Byte rsz_4;
    public Byte rsz_5;

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public String ta_msg;
}

/// <summary>
/// 29 bytes of data padded to 32, since the leading 4-byte id gives the whole struct 4-byte
/// alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Template_Info_List
{
    [MarshalAs(UnmanagedType.U4)]
    public Int32 iTemplateId;
    public Byte iIndex;
    public Byte cAdmin_level;
    public Byte cBinNumber;
    public Byte cDM_content;
    public Byte cDM_state;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public Byte[] Name;
}

/// <summary>
/// Three padding bytes follow the one-byte iBiometricType so the next BII_Date starts on a 4-byte
/// boundary; the struct totals 212 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Template_Info_List_Ext
{
    public UInt32 iTemplateId;
    public Int32 iIndex;
    public Byte cAdmin_level;
    public Byte cBinNumber;
    public Byte cDM_content;
    public Byte cDM_state;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public Byte[] szName;
    public UInt32 iUpdateExtendedInfo;
    public UInt32 iTemplateSize;
    public Int32 iUserMode;
    public Int32 iChkExpiryDate;
    public Byte iBiometricType;
    public BII_Date templateExpDate;
    public UInt32 iDoorDuration;
    public BII_Date dmStartDate;
    public BII_Date dmEndDate;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
    public Byte[] dm;
    public Byte smartCardUserMode;
    public Byte noBiometricData;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
    public Byte[] bytreserved2;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Smartcard_Manufacturer_Info
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public Byte[] serialNumber;
}

/// <summary>
/// TemplateDataPointer points to a separate template buffer of iTemplateSize bytes; on 64-bit it is
/// aligned to 8, adding 4 padding bytes after the leading int.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Template_CardOnly_Extended_Info_List
{
    public Int32 iTemplateSize;
    public IntPtr TemplateDataPointer;
    public UInt32 iUserId;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public Byte[] szName;
    public Int32 iCardType;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public Byte[] cCardSerialNumber;
    public UInt32 iUpdateExtendedInfo;
    public Int32 iChkExpiryDate;
    public BII_Date templateExpDate;
    public Int32 iProxAccessRule;
    public Int32 iSmartCardUserMode;
    public UInt32 iDoorDuration;
    public UInt32 iDoorId;
    public Int32 iAccessSchedule;
    public Int32 reserved1;
    public Int32 reserved2;
    public Int32 reserved3;
    public Int32 reserved4;
    public Int32 reserved5;
    public Int32 reserved6;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Template_CardOnly_Extended_Info_Result
{
    public Int32 iUserId;
    public Int32 iUserIndex;
    public Int32 iResult;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Auto_Fdetect
{
    public UInt32 currentState;
    public UInt32 storedState;
    public UInt32 reserved1;
    public UInt32 reserved2;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Unit_Type
{
    public Int32 comparison;
    public Int32 product;
    public UInt32 reserved2;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Card_SerialNumber_Type
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public Byte[] cCardSerialNumber;
    public Int32 iCardType;
    public Int32 iCardSubType;
    public Int32 iCSNLength;
    public Int32 Reserved1;
}

/// <summary>
/// Day, month and year as three 4-byte ints, 12 bytes, embedded by value in the template info
/// structs above.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct BII_Date
{
    public Int32 date;
    public Int32 month;
    public Int32 year;
}

/// <summary>
/// Serial is 0 and Ethernet 1; as a struct field the enum marshals as its underlying 4-byte int.
/// </summary>
public enum Communication_Type_Enum
{
    Serial,
    Ethernet
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct Communication_Options_Struct
{
    public Communication_Type_Enum communicationType;
    public Int32 serialPort;
    public Int32 deviceID;
    public Int32 baudRate;
    /// <summary>
    /// No MarshalAs here, so under CharSet.Ansi this goes out as a pointer to a null-terminated
    /// ANSI string, not inline characters.
    /// </summary>
    public String ipAddress;
}

/// <summary>
/// NA is -1 and the values jump from 6 to 11; a raw number matching no member still converts, just
/// to an unnamed value.
/// </summary>
public enum TemplateFormat
{
    NA = -1,
    OneToOneUserRecord = 0,
    OneToOneTemplate = 1,
    ANSITemplate = 2,
    OneTo500Template = 3,
    OneTo200Template = 4,
    OneToOneUniversalTemplate = 5,
    OneToManyUniversalTemplate = 6,
    MinutiaeUserRecord = 11
}

public enum UserRecordOption
{
    AddToSmartCard = 0,
    OverwriteOnSmartCard = 1
}

public enum SmartCardDataOption
{
    StoreExistingUserRecord = 0,
    StoreNewUserRecord = 1
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct InputWiegandInfo
{
    public UInt32 templateID;
    /// <summary>
    /// Both strings lack MarshalAs, so they marshal as pointers to ANSI strings, not inline text.
    /// </summary>
    public String wiegandString;
    public String extendedID;
    public UInt32[] wiegandArray;
}

/// <summary>
/// Sensor codes are explicit and out of order; casting a device-reported integer with no matching
/// member gives an unnamed value, which Enum.IsDefined can detect.
/// </summary>
public enum Sensor
{
    Varidicom = 1,
    Infineon = 2,
    Polariod = 3,
    Authentec = 4,
    UPEK_TCS1_VUR = 137,
    UPEK_TCS1_TEM = 136,
    UPEK_TCS1_BUR = 102,
    UPEK_TCS1_EIM_VUR_Legacy = 143,
    UPEK_TCS1_EIM_VUR = 144,
    UPEK_TCS1_EIM_TEM = 145,
    Secugen_VUR = 149,
    Secugen_TEM = 151,
    Secugen_BUR = 150,
    UPEK_TCS2_VUR = 154,
    UPEK_TCS2_TEM = 155,
    LUMIDIGM_VUR = 170,
    LUMIDIGM_BUR = 171,
    LUMIDIGM_TEM = 172,
    SECUGEN_OOP3M_VUR = 152,
    SECUGEN_OOP3M_TEM = 153,
    SECUGEN_OOP3M_VUR_Legacy = 156
}

/// <summary>
/// Explicit, sparse product codes; as with Sensor, a code with no member still casts without error.
/// </summary>
public enum ProductType
{
    V_Unit_PASSFX_UPEK = 120,
    V_Unit_Prox_UPEK = 121,
    V_Unit_MiFARE_UPEK = 122,
    V_Unit_iCLASS_DESFire_UPEK = 123,
    V_Unit_Pass_FX_Secugen = 140,
    V_Unit_Prox_Secugen = 141,
    V_Unit_MiFare_Secugen = 142,
    V_Unit_iClass_DESFire_Secugen = 143,
    V_Station_Base_UPEK = 150,
    V_Station_Extended_Search_UPEK = 151,
    V_Station_Prox_UPEK = 152,
    V_Station_MiFare_UPEK = 153,
    V_Station_iClass_DESFire_UPEK = 154,
    V_Station_Prox_FX_EXT_Search_UPEK = 155,
    V_Station_Base_Secugen = 170,
    V_Station_Extended_Search_Secugen = 171,
    V_Station_Prox_Secugen = 172,
    V_Station_MiFARE_Secugen = 173,
    V_Station_iClass_DESFire_Secugen = 174,
    V_Station_Prox_FX_EXT_Search_Secugen = 175,
    TWIC_PIV_Station_MiFARE_UPEK = 200,
    TWIC_Station_MiFARE_LUMIDIGM = 240,
    MV_PRODUCT_NGV_SG_VSTATION_BASE = 300,
    MV_PRODUCT_NGV_SG_VSTATION_EXT_SEARCH = 301,
    MV_PRODUCT_NGV_SG_VSTATION_PROX = 302,
    MV_PRODUCT_NGV_SG_VSTATION_MIFARE = 303,
    MV_PRODUCT_NGV_SG_VSTATION_ICLASS_DESFIRE = 304,
    MV_PRODUCT_NGV_SG_VSTATION_PROX_FX_EXT_SEARCH = 305,
    MV_PRODUCT_NGV_FVSTATION_BASE = 400,
    MV_PRODUCT_NGV_FVSTATION_PROX = 402,
    MV_PRODUCT_NGV_FVSTATION_MIFARE = 403,
    MV_PRODUCT_NGV_FVSTATION_ICLASS_DESFIRE = 404,
    MV_PRODUCT_4GLITE_ACCESS_ICLASS_MIFARE_DESFIRE = 510,
    MV_PRODUCT_4GLITE_ACCESS_PROX = 511,
    MV_PRODUCT_4GLITE_ACCESS_ICLASS_MIFARE_DESFIRE_WITHOUT_WIEGAND = 512,
    MV_PRODUCT_4GLITE_ACCESS_PROX_WITHOUT_WIEGAND = 513,
    MV_PRODUCT_4GLITE_SG_ACCESS_PASS_FX = 550,
    MV_PRODUCT_4GLITE_SG_ACCESS_PROX_FX = 551,
    MV_PRODUCT_4GLITE_SG_ACCESS_SMART = 552,
    MV_PRODUCT_4GLITE_SG_ACCESS_PASS_FX_WITHOUT_WIEGAND = 553,
    MV_PRODUCT_4GLITE_SG_ACCESS_PROX_FX_WITHOUT_WIEGAND = 554,
    MV_PRODUCT_4GLITE_SG_ACCESS_SMART_WITHOUT_WIEGAND = 555,
    MV_PRODUCT_4GLITE_SG_TA_BASE = 600,
    MV_PRODUCT_4GLITE_SG_TA_PROX = 601,
    MV_PRODUCT_4GLITE_SG_TA_ICLASS_MIFARE_DESFIRE = 602,
    MV_PRODUCT_4GLITE_SG_TA_BASE_NO_WIEG = 603,
    MV_PRODUCT_4GLITE_SG_TA_PROX_NO_WIEG = 604,
    MV_PRODUCT_4GLITE_SG_TA_ICLASS_MIFARE_DESFIRE_NO_WIEG = 605
}
