// Stand-in for the chip vendor's TestEngine library, which can't be had here, and for the chips it
// reaches over a debug port: it works on the chip files that Devices.cs describes. Only the members
// that SelraVo calls are here; as in the engine, 1 means success.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TestEngineAPI
{
    public static class TestEngine
    {
        static readonly Dictionary<uint, string> openChips = new Dictionary<uint, string>();
        static uint lastHandle;

        /// <summary>
        /// A handle for the chip on that transport and port, or 0 when there is none.
        /// </summary>
        public static uint openTestEngine(int transport, string port, int dataRate, int retryTimeOut, int usbTimeOut)
        {
            string chip = Devices.Find(transport, port);
            if (chip == null) return 0;
            openChips[++lastHandle] = chip;
            return lastHandle;
        }

        public static int closeTestEngine(uint handle)
        {
            return openChips.Remove(handle) ? 1 : 0;
        }

        /// <summary>
        /// Reads at most length words of the key into data.
        /// </summary>
        public static int tePsRead(uint handle, ushort psKey, ushort length, ushort[] data, out ushort readLength)
        {
            readLength = 0;
            string chip;
            if (!openChips.TryGetValue(handle, out chip)) return 0;
            string[] lines = File.ReadAllLines(chip);
            int at = KeyLine(lines, psKey);
            if (at < 0) return 0;
            string[] words = Words(lines[at]);
            readLength = (ushort)Math.Min(length, words.Length - 1);
            for (int i = 0; i < readLength; i++)
            {
                data[i] = Convert.ToUInt16(words[i + 1], 16);
            }
            return 1;
        }

        /// <summary>
        /// The first length words of data become the key's value.
        /// </summary>
        public static int tePsWrite(uint handle, ushort psKey, ushort length, ushort[] data)
        {
            string chip;
            if (!openChips.TryGetValue(handle, out chip)) return 0;
            List<string> lines = File.ReadAllLines(chip).ToList();
            string line = psKey.ToString("X4") + string.Concat(data.Take(length).Select(word => " " + word.ToString("X4")));
            int at = KeyLine(lines, psKey);
            if (at < 0) lines.Add(line);
            else lines[at] = line;
            File.WriteAllLines(chip, lines);
            return 1;
        }

        public static int teGetVersion(StringBuilder version)
        {
            version.Append("TestEngineAPI stand-in " + typeof(TestEngine).Assembly.GetName().Version);
            return 1;
        }

        /// <summary>
        /// The ports and their chips' names, each comma-separated, and their number in both maxLen
        /// and count.
        /// </summary>
        public static int teGetAvailableDebugPorts(out ushort maxLen, StringBuilder ports, StringBuilder descriptions, out ushort count)
        {
            string[] chips = Devices.All();
            ports.Append(string.Join(",", chips.Select(Path.GetFileName)));
            descriptions.Append(string.Join(",", chips.Select(Devices.ChipName)));
            maxLen = count = (ushort)chips.Length;
            return 1;
        }

        // The index of the key's line, or -1; line 0 is the chip's name.
        static int KeyLine(IList<string> lines, ushort psKey)
        {
            for (int i = 1; i < lines.Count; i++)
            {
                string[] words = Words(lines[i]);
                if (words.Length > 0 && Convert.ToUInt16(words[0], 16) == psKey) return i;
            }
            return -1;
        }

        static string[] Words(string line)
        {
            return line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
