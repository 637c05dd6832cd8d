// Stand-in for the PC card library (the PCMCIA memory card driver library behind
// Renritia.Driver.MCELIBWrapper). There is no card slot here: each slot's card is a file.
// A card sits in slot N when the file PCCard/slotN.bin (common memory) exists beside this
// assembly; its attribute memory is PCCard/slotN.attr.bin. A read-only card file is a
// write-protected card.
using System;
using System.IO;
using System.Text;

namespace MCELIB
{
    public static class MCELib
    {
        /// <summary>
        /// Memory types of MCEOpWithFile.
        /// </summary>
        public const byte COMMON_MEMORY = 0;
        public const byte ATTRIBUTE_MEMORY = 1;

        /// <summary>
        /// Operations of MCEOpWithFile.
        /// </summary>
        public const int OP_READ = 0;
        public const int OP_WRITE = 1;

        private static uint windowAddress;

        /// <summary>
        /// The folder that holds the card files.
        /// </summary>
        public static string CardFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PCCard"); }
        }

        public static string CardFile(byte slot, byte memoryType)
        {
            return Path.Combine(CardFolder, "slot" + slot + (memoryType == ATTRIBUTE_MEMORY ? ".attr.bin" : ".bin"));
        }

        /// <summary>
        /// Writes the library's version text.
        /// </summary>
        public static void LibIssue(StringBuilder text)
        {
            text.Append("MCELIB file stand-in");
        }

        /// <summary>
        /// With address 0: 1 when the memory window is mapped. Else maps the window there and
        /// returns 1.
        /// </summary>
        public static int CheckWindow(uint address)
        {
            if (address == 0)
            {
                return windowAddress != 0 ? 1 : 0;
            }
            windowAddress = address;
            return 1;
        }

        public static void ReleaseWindow()
        {
            windowAddress = 0;
        }

        /// <summary>
        /// There is no high memory here: always "not found" (1).
        /// </summary>
        public static ushort GetHighAddress(byte id, ref uint address)
        {
            address = 0;
            return 1;
        }

        public static bool Inserted(byte slot)
        {
            return File.Exists(CardFile(slot, COMMON_MEMORY));
        }

        /// <summary>
        /// 1 when a card is in the slot, with isWriteProtect set from the card file.
        /// </summary>
        public static ushort EvaluateCard(byte slot, ref int isWriteProtect)
        {
            if (!Inserted(slot))
            {
                return 0;
            }
            isWriteProtect = Status(slot) & 1;
            return 1;
        }

        /// <summary>
        /// Bit 0: write protected.
        /// </summary>
        public static int Status(byte slot)
        {
            string file = CardFile(slot, COMMON_MEMORY);
            if (!File.Exists(file))
            {
                return 0;
            }
            return (File.GetAttributes(file) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly ? 1 : 0;
        }

        /// <summary>
        /// Copies a memory of the card in the slot to the file (read) or the file to it (write).
        /// Returns 0 and errStat '\0' on success, else 1 and errStat 'E'.
        /// </summary>
        public static int OpWithFile(byte slot, byte memoryType, int operation, string fileName, ref char errStat)
        {
            try
            {
                if (!Inserted(slot))
                {
                    errStat = 'E';
                    return 1;
                }
                string card = CardFile(slot, memoryType);
                if (operation == OP_READ)
                {
                    byte[] data = File.Exists(card) ? File.ReadAllBytes(card) : new byte[0];
                    File.WriteAllBytes(fileName, data);
                }
                else
                {
                    if ((Status(slot) & 1) == 1)
                    {
                        errStat = 'E';
                        return 1;
                    }
                    File.WriteAllBytes(card, File.ReadAllBytes(fileName));
                }
                errStat = '\0';
                return 0;
            }
            catch (IOException)
            {
                errStat = 'E';
                return 1;
            }
            catch (UnauthorizedAccessException)
            {
                errStat = 'E';
                return 1;
            }
        }
    }
}
