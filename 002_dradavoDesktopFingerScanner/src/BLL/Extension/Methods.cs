using dradavo.Desktop.FingerScanner.BLL.PushPull.Template;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace dradavo.Desktop.FingerScanner.BLL.Extension.Methods
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// True for a template id in the exclusion setting.
        /// </summary>
        public static bool IsExclude(this uint templateId)
        {
            return TemplateExclusion.GetList().Contains(templateId);
        }

        /// <summary>
        /// The template file's bytes, or null when the file is missing.
        /// </summary>
        public static byte[] ConvertFromTem(this string fileLocation)
        {
            if (!File.Exists(fileLocation))
                return null;
            return File.ReadAllBytes(fileLocation);
        }

        public static void SaveTemplateToDisk(this byte[] templateData, string fileName)
        {
            File.WriteAllBytes(fileName, templateData);
        }

        public static void SaveTemplateToDisk(this byte[] templateData, uint templateId, int fingerIndex, string fileName)
        {
            File.WriteAllBytes(fileName, templateData);
        }

        /// <summary>
        /// Drops the unused zero bytes at the end of a template buffer.
        /// </summary>
        public static byte[] TrimTemplateSize(this byte[] templateData)
        {
            int length = templateData.Length;
            while (length > 0 && templateData[length - 1] == 0)
                length--;
            byte[] trimmed = new byte[length];
            Array.Copy(templateData, trimmed, length);
            return trimmed;
        }

        /// <summary>
        /// The template in its native layout.
        /// </summary>
        public static byte[] GetBytes(this BII_Template template)
        {
            int size = Marshal.SizeOf(typeof(BII_Template));
            byte[] data = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(template, buffer, false);
                Marshal.Copy(buffer, data, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return data;
        }

        /// <summary>
        /// A role number as text, e.g. "2", to its rights; anything else is UserRights.Error.
        /// </summary>
        public static UserRights GetUserRights(this string role)
        {
            int value;
            if (int.TryParse(role, out value) && Enum.IsDefined(typeof(UserRights), value))
                return (UserRights)value;
            return UserRights.Error;
        }
    }
}
