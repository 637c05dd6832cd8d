using System.Text;
using MCELIB;

namespace Renritia.Driver
{
    /// <summary>
    /// The calls of the PC card library (MCELIB) that the PC card device uses: finding and
    /// mapping the card's memory window, checking a slot, and copying a card memory to or from
    /// a file.
    /// </summary>
    public static class MCELIBWrapper
    {
        public enum CARDTYPE
        {
            CARD_COMMONMEMORY_TYPE = 0,
            CARD_ATTRMEMORY_TYPE = 1,
        }

        public enum OPERATION
        {
            PC_READ = 0,
            PC_WRITE = 1,
        }

        /// <summary>
        /// Sizes of the card types, set by MCESetCardDetail and read by MCEGetCardDetail.
        /// </summary>
        private static uint[] cardSize = new uint[2];
        private static uint[] beginAddress = new uint[2];
        private static uint[] numberOfSectors = new uint[2];
        private static uint[] eraseUnitSize = new uint[2];

        public static void MCELibIssue(StringBuilder issue)
        {
            MCELib.LibIssue(issue);
        }

        public static int MCECheckWindow(uint address)
        {
            return MCELib.CheckWindow(address);
        }

        public static void MCEReleaseWindow()
        {
            MCELib.ReleaseWindow();
        }

        public static ushort MCEGetHighAddress(byte id, ref uint address)
        {
            return MCELib.GetHighAddress(id, ref address);
        }

        public static bool MCEInserted(byte slotNo)
        {
            return MCELib.Inserted(slotNo);
        }

        public static ushort MCEEvaluateCard(byte slotNo, string errorDescription, ref int isWriteProtect)
        {
            return MCELib.EvaluateCard(slotNo, ref isWriteProtect);
        }

        public static ushort MCEInitCardSlot(byte slotNo, string errorDescription, ref int isWriteProtect)
        {
            return MCELib.EvaluateCard(slotNo, ref isWriteProtect);
        }

        public static int MCEStatus(byte slotNo)
        {
            return MCELib.Status(slotNo);
        }

        public static void MCEGetCardEraseDetail(byte slotNo, CARDTYPE cardType, byte index, ref uint beginAddr, ref uint noOfSectors, ref uint eraseUnit)
        {
            beginAddr = beginAddress[(int)cardType];
            noOfSectors = numberOfSectors[(int)cardType];
            eraseUnit = eraseUnitSize[(int)cardType];
        }

        public static void MCESetCardDetail(CARDTYPE cardType, uint size, byte index, uint beginAddr, uint noOfSectors, uint eraseUnit)
        {
            cardSize[(int)cardType] = size;
            beginAddress[(int)cardType] = beginAddr;
            numberOfSectors[(int)cardType] = noOfSectors;
            eraseUnitSize[(int)cardType] = eraseUnit;
        }

        public static void MCEGetCardDetail(byte index, ref CARDTYPE cardType, ref uint beginAddr, ref byte numSector, ref uint size, ref uint windowAddr, ref uint windowSize, ref uint noOfSectors)
        {
            cardType = (CARDTYPE)index;
            beginAddr = beginAddress[index];
            numSector = (byte)numberOfSectors[index];
            size = cardSize[index];
            windowAddr = beginAddress[index];
            windowSize = eraseUnitSize[index];
            noOfSectors = numberOfSectors[index];
        }

        /// <summary>
        /// Copies a memory of the card (memoryType 0 common, 1 attribute) to the file or the file
        /// to it; errStat is '\0' on success.
        /// </summary>
        public static int MCEOpWithFile(byte slotNo, byte memoryType, OPERATION operation, string fileName, uint startAddress, uint length, ref char errStat, int flags)
        {
            return MCELib.OpWithFile(slotNo, memoryType, (int)operation, fileName, ref errStat);
        }
    }
}
