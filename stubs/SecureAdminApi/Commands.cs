// Stand-in for the V-Series unit API class SecureAdminApi.Commands. The real native library and
// the terminals themselves are not available here, so this class only does what can be done
// honestly without them:
//  - BII_Open_TCPIP_Unit_MT really opens a TCP connection (with the given timeout in ms) and hands
//    out a new non-zero handle; opening a COM port is not possible and always fails.
//  - Each open handle has its own in-memory unit: a template list (BII_Template structs
//    unmarshalled from the bytes sent), a transaction log list (empty, nothing here adds to it),
//    the device password, the time-and-attendance mode and the clock.
//  - Closing a handle closes the connection and forgets the unit with everything stored in it.
//  - Templates are keyed by (id, index): BII_Template.index is the field the info lists report as
//    iIndex, i.e. what the program calls the finger index; the separate `finger` byte is just kept.
// Results follow the callers: negative codes (the ERR_* constants below) mean failure, counts are
// returned as such, other calls return 1 on success.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace SecureAdminApi
{
    public class Commands
    {
        public const int ERR_CANNOT_CONNECT = -1;
        public const int ERR_UNKNOWN_UNIT = -5;
        public const int ERR_TEMPLATE_NOT_FOUND = -6;
        public const int ERR_BAD_ARGUMENT = -7;
        public const int ERR_NOT_SUPPORTED = -8;

        private sealed class Unit
        {
            public TcpClient Client;
            public readonly List<BII_Template> Templates = new List<BII_Template>();
            public readonly List<BII_Transaction_Log_Ex> Log = new List<BII_Transaction_Log_Ex>();
            public string Password;
            public int TnaType, TnaValue;
            public BII_DateTime_Struct Clock;
        }

        // Shared by all instances: a handle opened through one Commands object can be closed
        // through another, as the program does.
        private static readonly Dictionary<IntPtr, Unit> units = new Dictionary<IntPtr, Unit>();
        private static long lastHandle;
        private static readonly int TemplateSize = Marshal.SizeOf(typeof(BII_Template));

        private static Unit Find(IntPtr handle)
        {
            lock (units) return units.TryGetValue(handle, out Unit unit) ? unit : null;
        }

        public IntPtr BII_Open_TCPIP_Unit_MT(string ipAddress, ushort port, int timeout, ref int errorCode)
        {
            TcpClient client = new TcpClient();
            bool connected;
            try { connected = client.ConnectAsync(ipAddress, port).Wait(timeout > 0 ? timeout : Timeout.Infinite) && client.Connected; }
            catch (Exception) { connected = false; } // bad address, refused, unreachable, ...
            if (!connected)
            {
                client.Close();
                errorCode = ERR_CANNOT_CONNECT;
                return IntPtr.Zero;
            }
            IntPtr handle = new IntPtr(Interlocked.Increment(ref lastHandle));
            lock (units) units[handle] = new Unit { Client = client };
            errorCode = 1;
            return handle;
        }

        public IntPtr BII_Open_COM_Unit_MT(int serialPort, int deviceId, ref int errorCode)
        {
            errorCode = ERR_NOT_SUPPORTED;
            return IntPtr.Zero;
        }

        public int BII_Close_Unit_MT(IntPtr handle)
        {
            Unit unit = Find(handle);
            if (unit == null) return ERR_UNKNOWN_UNIT;
            lock (units) units.Remove(handle);
            unit.Client.Close();
            return 1;
        }

        public int BII_Status_MT(IntPtr handle)
        {
            Unit unit = Find(handle);
            return unit == null ? ERR_UNKNOWN_UNIT : unit.Client.Connected ? 1 : ERR_CANNOT_CONNECT;
        }

        public int BII_Set_Baud_Rate_MT(IntPtr handle, int baudRate)
        {
            if (Find(handle) == null) return ERR_UNKNOWN_UNIT;
            return baudRate > 0 ? 1 : ERR_BAD_ARGUMENT;
        }

        public StringBuilder BII_Get_Error_String_MT(int errorCode, int option, StringBuilder text)
        {
            if (text == null) text = new StringBuilder();
            switch (errorCode)
            {
                case ERR_CANNOT_CONNECT: text.Append("Cannot connect to the unit"); break;
                case ERR_UNKNOWN_UNIT: text.Append("Unknown unit handle"); break;
                case ERR_TEMPLATE_NOT_FOUND: text.Append("Template not found"); break;
                case ERR_BAD_ARGUMENT: text.Append("Invalid argument"); break;
                case ERR_NOT_SUPPORTED: text.Append("Not supported by this stand-in"); break;
                default: text.Append(errorCode >= 0 ? "No error" : "Error " + errorCode); break;
            }
            return text;
        }

        public int BII_Get_Num_Templates_MT(IntPtr handle)
        {
            Unit unit = Find(handle); if (unit == null) return ERR_UNKNOWN_UNIT;
            lock (unit) return unit.Templates.Count;
        }

        public int BII_Send_Index_Template_MT(IntPtr handle, byte[] templateData, int option, int reserved)
        {
            Unit unit = Find(handle); if (unit == null) return ERR_UNKNOWN_UNIT;
            if (templateData == null || templateData.Length == 0) return ERR_BAD_ARGUMENT;
            BII_Template template = FromBytes(templateData);
            lock (unit)
            {
                unit.Templates.RemoveAll(t => t.id == template.id && t.index == template.index);
                unit.Templates.Add(template);
            }
            return 1;
        }

        public int BII_Get_All_Template_Info_List_MT(IntPtr handle, BII_Template_Info_List[] list, int maxCount)
        {
            Unit unit = Find(handle); if (unit == null) return ERR_UNKNOWN_UNIT;
            if (list == null || maxCount < 0) return ERR_BAD_ARGUMENT;
            lock (unit)
            {
                int n = Math.Min(unit.Templates.Count, Math.Min(maxCount, list.Length));
                for (int i = 0; i < n; i++)
                {
                    BII_Template t = unit.Templates[i];
                    list[i] = new BII_Template_Info_List { iTemplateId = unchecked((int)t.id), iIndex = t.index,
                        cAdmin_level = t.admin_level, Name = CopyName(t.name, 20) };
                }
                return n;
            }
        }

        public int BII_Get_Requested_Template_Information_MT(IntPtr handle, int start, int count, BII_Template_Info_List_Ext[] list, ref int received)
        {
            received = 0;
            Unit unit = Find(handle); if (unit == null) return ERR_UNKNOWN_UNIT;
            if (list == null || start < 1 || count < 0) return ERR_BAD_ARGUMENT;
            lock (unit)
            {
                int n = Math.Max(0, Math.Min(unit.Templates.Count - (start - 1), Math.Min(count, list.Length)));
                for (int i = 0; i < n; i++)
                {
                    BII_Template t = unit.Templates[start - 1 + i];
                    list[i] = new BII_Template_Info_List_Ext { iTemplateId = t.id, iIndex = t.index,
                        cAdmin_level = t.admin_level, szName = CopyName(t.name, 16), iTemplateSize = (uint)TemplateSize };
                }
                received = n;
                return n;
            }
        }

        public int BII_Get_Template_MT(IntPtr handle, uint templateId, int index, ref BII_Template template)
        {
            Unit unit = Find(handle); if (unit == null) return ERR_UNKNOWN_UNIT;
            lock (unit)
            {
                int i = unit.Templates.FindIndex(t => t.id == templateId && t.index == index);
                if (i < 0) return ERR_TEMPLATE_NOT_FOUND;
                template = FromBytes(ToBytes(unit.Templates[i])); // a copy that shares no arrays
                return 1;
            }
        }

        // Removes the listed (id, index) pairs (count -1: all); a missing pair gives the not-found code.
        public int BII_Erase_Templates_MT(IntPtr handle, uint[] templateIds, int[] indexes, int count, int option)
        {
            Unit unit = Find(handle); if (unit == null) return ERR_UNKNOWN_UNIT;
            lock (unit)
            {
                if (count == -1) { unit.Templates.Clear(); return 1; }
                if (count < 0 || templateIds == null || indexes == null || count > templateIds.Length || count > indexes.Length)
                    return ERR_BAD_ARGUMENT;
                bool allFound = true;
                for (int i = 0; i < count; i++)
                {
                    uint id = templateIds[i]; int index = indexes[i];
                    if (unit.Templates.RemoveAll(t => t.id == id && t.index == index) == 0)
                        allFound = false;
                }
                return allFound ? 1 : ERR_TEMPLATE_NOT_FOUND;
            }
        }

        public int BII_Get_Num_Transaction_Log_MT(IntPtr handle, int option)
        {
            Unit unit = Find(handle); if (unit == null) return ERR_UNKNOWN_UNIT;
            lock (unit) return unit.Log.Count;
        }

        public int BII_Read_Transaction_Log_Ex_MT(IntPtr handle, int option, int mode, ref int count, BII_Transaction_Log_Ex[] log)
        {
            Unit unit = Find(handle); if (unit == null) return ERR_UNKNOWN_UNIT;
            if (log == null || count < 0) return ERR_BAD_ARGUMENT;
            lock (unit)
            {
                int n = Math.Min(unit.Log.Count, Math.Min(count, log.Length));
                unit.Log.CopyTo(0, log, 0, n);
                count = n;
                return n;
            }
        }

        public int BII_Erase_Transaction_Log_MT(IntPtr handle, int option, int reserved)
        {
            Unit unit = Find(handle); if (unit == null) return ERR_UNKNOWN_UNIT;
            lock (unit) unit.Log.Clear();
            return 1;
        }

        public int BII_Set_Device_Password_MT(IntPtr handle, StringBuilder password)
        {
            Unit unit = Find(handle); if (unit == null) return ERR_UNKNOWN_UNIT;
            if (password == null) return ERR_BAD_ARGUMENT;
            lock (unit) unit.Password = password.ToString();
            return 1;
        }

        public int BII_Set_Time_And_Attendance_Mode_MT(IntPtr handle, int type, int value, int reserved)
        {
            Unit unit = Find(handle); if (unit == null) return ERR_UNKNOWN_UNIT;
            lock (unit) { unit.TnaType = type; unit.TnaValue = value; }
            return 1;
        }

        public int BII_Get_Time_And_Attendance_Mode_MT(IntPtr handle, ref int type, ref int value)
        {
            Unit unit = Find(handle); if (unit == null) return ERR_UNKNOWN_UNIT;
            lock (unit) { type = unit.TnaType; value = unit.TnaValue; }
            return 1;
        }

        public int BII_Set_Date_TimeEx_MT(IntPtr handle, ref BII_DateTime_Struct dateTime, int reserved)
        {
            Unit unit = Find(handle); if (unit == null) return ERR_UNKNOWN_UNIT;
            lock (unit) unit.Clock = dateTime;
            return 1;
        }

        // The bytes may have had trailing zeros trimmed, so they are padded back to the struct size.
        private static BII_Template FromBytes(byte[] data)
        {
            IntPtr p = Marshal.AllocHGlobal(TemplateSize);
            try
            {
                Marshal.Copy(new byte[TemplateSize], 0, p, TemplateSize);
                Marshal.Copy(data, 0, p, Math.Min(data.Length, TemplateSize));
                return (BII_Template)Marshal.PtrToStructure(p, typeof(BII_Template));
            }
            finally { Marshal.FreeHGlobal(p); }
        }

        private static byte[] ToBytes(BII_Template template)
        {
            byte[] data = new byte[TemplateSize];
            IntPtr p = Marshal.AllocHGlobal(TemplateSize);
            try
            {
                Marshal.StructureToPtr(template, p, false);
                Marshal.Copy(p, data, 0, TemplateSize);
            }
            finally { Marshal.FreeHGlobal(p); }
            return data;
        }

        private static byte[] CopyName(byte[] name, int size)
        {
            byte[] result = new byte[size];
            if (name != null) Array.Copy(name, result, Math.Min(name.Length, size));
            return result;
        }
    }
}
