using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Renritia.Common
{
    /// <summary>
    /// The data link's (002) shared state: the models in use, the status shown to the user and
    /// the conversions between byte buffers and the file and message structures.
    /// </summary>
    public partial class Members
    {
        public delegate void StatusChange(Enumerations.Status status);
        public delegate void StatusChangeMessage(string message);

        /// <summary>
        /// Raised by ChangeStatus for the status bar.
        /// </summary>
        public static event StatusChange OnStatusChange;
        public static event StatusChangeMessage OnStatusChangeMessage;

        /// <summary>
        /// Model numbers: of the connected controller, of the settings file open offline, of the
        /// live settings screen and the one the controller reported last.
        /// </summary>
        public static string CurrConectedModelNo = string.Empty;
        public static string CurrOfflineModelNo = string.Empty;
        public static string CurrReeferLiveModel = string.Empty;
        public static string CurrOnLineModelNo = string.Empty;

        /// <summary>
        /// Settings files of the next generation models.
        /// </summary>
        public static List<string> NGTModels = new List<string>();

        /// <summary>
        /// The highest mapping id of the configured models; a controller reporting a larger one
        /// has an unknown model.
        /// </summary>
        public static int MaxModelMappingId;

        public static bool isWriteSuccessful;
        public static bool IsSensor124SetFile;

        public static void ChangeStatus(Enumerations.Status status)
        {
            if (OnStatusChange != null)
            {
                OnStatusChange(status);
            }
        }

        public static void ChangeStatus(string message)
        {
            if (OnStatusChangeMessage != null)
            {
                OnStatusChangeMessage(message);
            }
        }

        /// <summary>
        /// Size in bytes of a structure as laid out in a file or message.
        /// </summary>
        public static int GetSize(object structure)
        {
            return Marshal.SizeOf(structure);
        }

        /// <summary>
        /// Builds a structure of the given type from the bytes at the start of the buffer.
        /// </summary>
        public static object Pack(byte[] buffer, Type type)
        {
            int size = Marshal.SizeOf(type);
            byte[] bytes = new byte[size];
            Array.Copy(buffer, bytes, Math.Min(size, buffer.Length));
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure(handle.AddrOfPinnedObject(), type);
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>
        /// The bytes of a structure as laid out in a file or message (the reverse of Pack).
        /// </summary>
        public static byte[] Unpack(object structure)
        {
            int size = Marshal.SizeOf(structure);
            byte[] bytes = new byte[size];
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(structure, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            // Mono writes a char[] field as text, up to its first zero: its chars are the bytes.
            foreach (System.Reflection.FieldInfo field in structure.GetType().GetFields())
            {
                char[] chars = field.GetValue(structure) as char[];
                for (int i = 0; chars != null && i < chars.Length; i++)
                    bytes[(int)Marshal.OffsetOf(structure.GetType(), field.Name) + i] = (byte)chars[i];
            }
            return bytes;
        }
    }
}
