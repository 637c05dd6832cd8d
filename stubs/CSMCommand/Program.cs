// Stand-in for CSMCommand.exe, the command-line tool of the USB (Omni) PC card drive, written from
// its caller PCMIADevice. There is no drive here: the card in the drive is the file CSMCard.bin
// (common memory) beside this program, CSMCard.attr.bin its attribute memory; with no CSMCard.bin
// the drive is empty, and a read-only CSMCard.bin is a write-protected card. Commands:
//   E          writes the card's status to OmniStatus.txt in the common folder: empty with no card,
//              "1" for a card, "11" for a write-protected card;
//   R file n   reads memory n of the card (1 attribute, 2 common) into the file;
//   W file n   writes the file to memory n of the card; a common memory write takes as long as the
//              drive's (16 s), which the caller checks.
// A file named without a folder is one of the common folder, where the program puts it: the folder
// that the program's registry key names (UserSharedFolderLocation), else the working folder.
using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace CSMCommand
{
    public static class Program
    {
        private const int WriteMilliseconds = 16000;

        public static int Main(string[] args)
        {
            bool transfer = args.Length >= 3 && (args[0] == "R" || args[0] == "W") && (args[2] == "1" || args[2] == "2");
            if (!transfer && !(args.Length == 1 && args[0] == "E"))
            {
                Console.Error.WriteLine("usage: CSMCommand E | R|W file 1|2");
                return 2;
            }
            string card = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CSMCard.bin");
            try
            {
                if (args[0] == "E")
                {
                    string status = !File.Exists(card) ? "" : (File.GetAttributes(card) & FileAttributes.ReadOnly) != 0 ? "11" : "1";
                    File.WriteAllText(Path.Combine(CommonFolder(), "OmniStatus.txt"), status);
                    return 0;
                }
                if (!File.Exists(card))
                {
                    Console.Error.WriteLine("no card in the drive");
                    return 1;
                }
                string memory = args[2] == "1" ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CSMCard.attr.bin") : card;
                string file = Path.IsPathRooted(args[1]) ? args[1] : Path.Combine(CommonFolder(), args[1]);
                if (args[0] == "R")
                {
                    File.WriteAllBytes(file, File.Exists(memory) ? File.ReadAllBytes(memory) : new byte[0]);
                    return 0;
                }
                if ((File.GetAttributes(card) & FileAttributes.ReadOnly) != 0)
                {
                    Console.Error.WriteLine("the card is write-protected");
                    return 1;
                }
                DateTime start = DateTime.Now;
                File.WriteAllBytes(memory, File.ReadAllBytes(file));
                if (memory == card)
                {
                    Thread.Sleep(Math.Max(0, WriteMilliseconds - (int)(DateTime.Now - start).TotalMilliseconds));
                }
                return 0;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// The common folder that the program's registry key names, else the working folder.
        /// </summary>
        private static string CommonFolder()
        {
            string subKey = Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null ? "SOFTWARE\\Wow6432Node\\Carrier\\Application" : "SOFTWARE\\Carrier\\Application";
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(subKey))
            {
                string folder = key != null ? Convert.ToString(key.GetValue("UserSharedFolderLocation")) : "";
                return folder != "" ? folder : Environment.CurrentDirectory;
            }
        }
    }
}
