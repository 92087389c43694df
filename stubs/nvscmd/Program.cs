// Stand-in for the chip vendor's nvscmd.exe, which can't be had here. It knows one command,
// "nvscmd.exe -usbdbg <port> identifychip" (or -trb), and finds the chip among the stand-in chip
// files of the TestEngineAPI stand-in (the folder "devices" beside this program).
using System;
using TestEngineAPI;

namespace nvscmd
{
    static class Program
    {
        static int Main(string[] args)
        {
            int transport = args.Length != 3 ? 0 : args[0] == "-usbdbg" ? 256 : args[0] == "-trb" ? 128 : 0;
            if (transport == 0 || args[2] != "identifychip")
            {
                Console.Error.WriteLine("usage: nvscmd.exe -usbdbg|-trb <port> identifychip");
                return 2;
            }
            string chip = Devices.Find(transport, args[1]);
            if (chip == null)
            {
                Console.Error.WriteLine("identifychip: no chip on port " + args[1]);
                return 1;
            }
            Console.WriteLine("Name: " + Devices.ChipName(chip));
            Console.WriteLine("Success");
            return 0;
        }
    }
}
