// Part of the stand-in for the chip vendor's engine library: the attached chips, which can't be had
// here, are text files in the folder "devices" beside the running program, one file a chip, named
// by its port (for example "USBDBG(100)"). The first line is the chip's name; every further line is
// one persistent-store key and its 16-bit words, all in hex (for example "27D0 3412 7856").
// The stand-in nvscmd.exe finds its chips here too.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace TestEngineAPI
{
    public static class Devices
    {
        public static string Folder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices"); }
        }

        /// <summary>
        /// The chip files in name order; none when the folder is missing.
        /// </summary>
        public static string[] All()
        {
            if (!Directory.Exists(Folder)) return new string[0];
            string[] files = Directory.GetFiles(Folder);
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        /// <summary>
        /// The file of the chip whose port name carries the transport's tag (256: DBG, 128: TRB)
        /// and whose digits are port, or null when there is none.
        /// </summary>
        public static string Find(int transport, string port)
        {
            string tag = transport == 256 ? "DBG" : transport == 128 ? "TRB" : null;
            return All().FirstOrDefault(file => tag != null && Path.GetFileName(file).Contains(tag)
                && Regex.Replace(Path.GetFileName(file), @"[^0-9]+", "") == port);
        }

        public static string ChipName(string file)
        {
            return File.ReadLines(file).FirstOrDefault() ?? "";
        }
    }
}
