// Stand-in for CSMCommand.exe, the command-line tool of the USB (Omni) PC card drive that
// PCMIADevice runs as "R file n" (read the card into file) and "W file n" (write file to the
// card), n = 1 for the attribute memory and 2 for the common memory. There is no drive here:
// the card's bytes are kept in the files CSMCard.attr.bin and CSMCard.bin beside this program.
using System;
using System.IO;

namespace CSMCommand
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3 || (args[0] != "R" && args[0] != "W") || (args[2] != "1" && args[2] != "2"))
            {
                Console.Error.WriteLine("usage: CSMCommand R|W file 1|2");
                return 2;
            }
            string card = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, args[2] == "1" ? "CSMCard.attr.bin" : "CSMCard.bin");
            try
            {
                if (args[0] == "R")
                {
                    File.WriteAllBytes(args[1], File.Exists(card) ? File.ReadAllBytes(card) : new byte[0]);
                }
                else
                {
                    File.WriteAllBytes(card, File.ReadAllBytes(args[1]));
                }
                return 0;
            }
            catch (IOException ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
