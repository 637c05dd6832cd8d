using System;
using Renritia.Common;

namespace Renritia.DataLink
{
    /// <summary>
    /// Size and bytes of a settings file header structure (ConfigurationFileHeader, DotSetHeader,
    /// SmartSetHeaderPrefix, MaintenanceHeader, ...) as laid out in the file.
    /// </summary>
    public static class ProtocolExtensions
    {
        public static int GetSize<T>(this T header) where T : struct
        {
            return Members.GetSize(header);
        }

        /// <summary>
        /// The structure of the given type held at the start of the bytes.
        /// </summary>
        public static object Pack(this byte[] buffer, Type type)
        {
            return Members.Pack(buffer, type);
        }

        public static byte[] Unpack<T>(this T header) where T : struct
        {
            return Members.Unpack(header);
        }
    }
}
