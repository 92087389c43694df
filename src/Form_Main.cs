/*
 * Lists debug ports, identifies the chip on the selected port, and reads or writes the value of
 * key 0x27D0 as space-separated hex bytes, in a window that allows only one running copy. Port
 * Init asks TestEngine for the available ports, fills the combo box with the comma-separated
 * names, selects the first one and runs the external identifychip command to show the chip name.
 * Read and Set each derive a transport type and a digits-only port number from the selected text,
 * then open a TestEngine session, make one call and close it. They report the outcome in the
 * status box by text and colour. Set packs the hex text into little-endian 16-bit words, and Read
 * unpacks words low byte first, so both directions show bytes in the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;
using TestEngineAPI;
namespace SelraVo
{
    public partial class Form_Main : Form {
        private Mutex mut;
        public Form_Main()
        {
            InitializeComponent();
            bool result;
            // Holding this named mutex marks one running instance; a second launch sees it already
            // owned and exits. It is kept in a field so that it lives as long as the window.
            mut = new Mutex(true,"SelraVo_mutex",out result);
            // A false result means another process already owns the name, and Environment.Exit
            // ends this one before the form is shown.
            if (!result)
            {
                MessageBox.Show("This tool is running", "WARN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Environment.Exit(1);
            }

        }

        private void  ButtonRdALL_Click(object sender, EventArgs e)
        {
            textBoxmain.BackColor = Color.LightSkyBlue;
            textBoxmain.Text = "Data Reading...";
            textBoxData.Clear();
            // Delay pumps messages so the blue "Reading" state paints before the blocking calls
            // below.
            Delay(10);

            int readPsVal=-1;  
            // The buffer holds up to 64 words; tePsRead reports the count it filled in
            // pskeyLenNew, and the loops below use that count, not 64.
            UInt16 pskeyLen = 64;
            UInt16[] pskeyVal = new UInt16[pskeyLen];
            ushort pskeyLenNew = 0;
            int typch = 0;
            // Every run of non-digits is removed, so a port text such as "X7 Y3" becomes "73".
            string portNumber = Regex.Replace(comboBox_Port.Text, @"[^0-9]+", "");
            // typch stays 0 unless a tag is found. DBG is tested second, so a text containing both
            // tags ends with 256.
            if (comboBox_Port.Text.IndexOf("TRB") > 0)
            {
                typch = 128;
            }
            if (comboBox_Port.Text.IndexOf("DBG") > 0)
            {
                typch = 256;
                // For DBG ports, identifychip is retried up to five times, each after a one-second
                // sleep, until it reports success. The session is opened afterwards whether or not
                // any try succeeded.
                for (uint j=0;j<5;j++)
                {
                    Thread.Sleep(1000);
                    if (chip_check_bool(" -usbdbg " + Regex.Replace(comboBox_Port.Text, @"[^0-9]+", "")))
                    {
                        break;
                    }
                }
            }

            uint teid = TestEngine.openTestEngine(typch, portNumber, 0, 1000, 1000);
            readPsVal = TestEngine.tePsRead(teid, 0x27D0, pskeyLen, pskeyVal, out pskeyLenNew);
        
            // Each word becomes two bytes with the low byte first, so 0x1234 is shown as "34 12".
            Byte[] backVal = new byte[pskeyLenNew * 2];
            for (uint i = 0; i < pskeyLenNew; i++)
            {
                backVal[i * 2] = Convert.ToByte(pskeyVal[i] & 0xFF);
                backVal[i * 2 + 1] = Convert.ToByte((pskeyVal[i] >> 8) & 0xFF);                
            }
            for (uint q = 0; q < pskeyLenNew * 2; q++)
            {
                // Each byte is two uppercase hex digits, and every byte but the last is followed
                // by one space.
                if (q < (pskeyLenNew * 2 - 1)) textBoxData.Text += Convert.ToString(backVal[q], 16).ToUpper().PadLeft(2,'0') + " ";
                else textBoxData.Text += Convert.ToString(backVal[q], 16).ToUpper().PadLeft(2, '0');
            }
            // The session is closed before the result is checked, so it closes on both outcomes.
            TestEngine.closeTestEngine(teid);

            // Only a return value of 1 counts as success; the hex read back is displayed either
            // way.
            if (readPsVal == 1)
            {
                textBoxmain.Text = "Read Success";
                textBoxmain.BackColor = Color.LimeGreen;
            }
            else
            {
                textBoxmain.BackColor = Color.Salmon;
                textBoxmain.Text = "Read Fail";
            }

        }

        private void ButtonWRAll_Click(object sender, EventArgs e)
        {
            textBoxmain.BackColor = Color.LightSkyBlue;
            textBoxmain.Text = "Data Setting...";
            Delay(10);

            int writePsVal = -1;
            UInt16 pskeyLen = 64;
            int typch = 0;
            string portNumber = Regex.Replace(comboBox_Port.Text, @"[^0-9]+", "");

            if (comboBox_Port.Text.IndexOf("TRB") > 0)
            {
                typch = 128;
            }
            if (comboBox_Port.Text.IndexOf("DBG") > 0)
            {
                typch = 256;
                for (uint j = 0; j < 5; j++)
                {
                    Thread.Sleep(1000);
                    if (chip_check_bool(" -usbdbg " + Regex.Replace(comboBox_Port.Text, @"[^0-9]+", "")))
                    {
                        break;
                    }
                }
            }

            // StringToBytes returns null when the text holds no complete hex pair or holds a pair
            // that is not hex. That path shows "No Data" and opens no session.
            Byte[] TextBoxVal = StringToBytes(textBoxData.Text);
            if (TextBoxVal != null)
            {
                // The word count rounds up, so 5 bytes need 3 words.
                UInt16[] pskeyVal = new UInt16[TextBoxVal.Length /2 +(TextBoxVal.Length %2)];
                pskeyLen = (UInt16)pskeyVal.Length;
                uint t = 0;
                for (uint k = 0; k < TextBoxVal.Length; k+=2)
                {
                    // An odd last byte becomes the low byte of the final word, with a zero high
                    // byte. For example, bytes 01 02 03 give the words 0x0201 and 0x0003.
                    if (k + 1 == TextBoxVal.Length)
                    {
                        pskeyVal[t] = Convert.ToUInt16(TextBoxVal[k] );
                    }
                    else
                    {
                        // Byte k is the low half and byte k+1 the high half, which mirrors how
                        // Read splits words.
                        pskeyVal[t] = Convert.ToUInt16((TextBoxVal[k + 1]<<8) | TextBoxVal[k]);
                    }
                    t++;
                }
                uint teid = TestEngine.openTestEngine(typch, portNumber, 0, 1000, 1000);
                // The length written is the word count taken from the text, not the 64 used by
                // Read.
                writePsVal = TestEngine.tePsWrite(teid, 0x27D0, pskeyLen, pskeyVal);
                 TestEngine.closeTestEngine(teid);
                if (writePsVal == 1)
                {
                    // On success the box is rewritten from the words that were written, which
                    // normalises the input. For example, "AABBCC" is shown as "AA BB CC 00"
                    // because of the padded odd byte.
                    textBoxData.Clear();
                    Byte[] backVal = new byte[pskeyVal.Length*2];
                    for (uint i= 0; i < pskeyVal.Length; i++)
                    {
                        backVal[i*2] = Convert.ToByte(pskeyVal[i]&0xFF);
                        backVal[i*2+1] = Convert.ToByte((pskeyVal[i] >> 8) & 0xFF);
                    }

                    for (uint q = 0; q < pskeyVal.Length*2; q++)
                    {
                        if (q < (pskeyVal.Length * 2 - 1)) textBoxData.Text += Convert.ToString(backVal[q], 16).ToUpper().PadLeft(2, '0') + " ";
                        else textBoxData.Text +=  Convert.ToString(backVal[q], 16).ToUpper().PadLeft(2, '0');
                    }
                    textBoxmain.Text = "Set Success";
                    textBoxmain.BackColor = Color.LimeGreen;
                }
                else
                {
                    textBoxmain.BackColor = Color.Salmon;
                    textBoxmain.Text = "Set Fail";
                }
            }
            else
            {
                textBoxmain.BackColor = Color.Salmon;
                textBoxmain.Text = "No Data";
            }
        }

        /// <summary>
        /// Spins until milliSecond ticks have passed, calling DoEvents each time so the window
        /// repaints. Any other queued input, including button clicks, is processed inside the wait.
        /// </summary>
        public static void Delay(int milliSecond)
        {
            int start = Environment.TickCount;
            while (Math.Abs(Environment.TickCount - start) < milliSecond)//毫秒
            {
                Application.DoEvents();
            }

        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            // The value 0x100 sizes each of the three buffers; teGetAvailableDebugPorts then
            // overwrites pnumPorts through its out parameter.
            ushort pnumPorts =0x100;
            StringBuilder pszPorts = new StringBuilder(pnumPorts);
            StringBuilder pszDescription = new StringBuilder(pnumPorts);
            StringBuilder pszTe = new StringBuilder(pnumPorts);
            ushort puPorts = 0;
            TestEngine.teGetVersion(pszTe);
            int returnVal = TestEngine.teGetAvailableDebugPorts(out pnumPorts, pszPorts, pszDescription, out puPorts);
            Delay(1);
            comboBox_Port.Items.Clear();
            textBox_chip.Clear();
            textBoxmain.Clear();
            Delay(1);
            // Success is judged only by puPorts. The names arrive as one comma-separated string,
            // and the first name is selected.
            if (puPorts > 0)
            {
                string[] portNames = (pszPorts == null ? "" : pszPorts.ToString()).Split(new Char[] { ',' });
                string[] portDescriptions = (pszDescription == null ? "" : pszDescription.ToString()).Split(new Char[] { ',' });
                comboBox_Port.Items.AddRange(portNames);
                comboBox_Port.Text = portNames[0];
                string portchip = null;
                // The command prefix follows the same tag tests as Read and Set. If neither tag is
                // found, portchip stays null, and the concatenation in chip_check treats null as
                // empty, so the tool runs with only "identifychip".
                if (comboBox_Port.Text.IndexOf("TRB") > 0)
                {
                    portchip = " -trb " + Regex.Replace(comboBox_Port.Text, @"[^0-9]+", "");
                }
                if (comboBox_Port.Text.IndexOf("DBG") > 0)
                {
                    portchip = " -usbdbg " + Regex.Replace(comboBox_Port.Text, @"[^0-9]+", "");
                }
                // A null chip name leaves the box empty, and "Connected" is shown whatever
                // identifychip returned.
                textBox_chip.Text = chip_check(portchip);
                textBoxmain.Text = "Connected";
                textBoxmain.BackColor = Color.LimeGreen;
            }
            else
            {
                textBoxmain.BackColor = Color.Salmon;
                textBoxmain.Text = "Please Connect Device";
            }

        }

        private void Form_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The default button is No, so pressing Enter keeps the window open.
            DialogResult result = MessageBox.Show("Are you sure to close", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                try
                {
                    this.Dispose();
                    this.Close();
                    Environment.Exit(0);
                }
                catch
                {
                    this.Dispose();
                    this.Close();
                }
            }
            else
            {
                // Cancelling the event stops the close, and the form stays up.
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Runs nvscmd identifychip on the given port and returns the text between "Name:" and
        /// either casing of "Success", or null when the output has no success marker or no name
        /// before it.
        /// </summary>
        private string chip_check(string chip_port)
        {
            string read_chip = null;
            Process process = new Process();
            process.StartInfo.FileName = "nvscmd.exe";
            process.StartInfo.Arguments = chip_port + " identifychip";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.Start();
            // All output is read before WaitForExit, so the child process cannot stall on a full
            // output pipe while this method waits.
            string str = process.StandardOutput.ReadToEnd();
            int indexSuccess = str.IndexOf("Success");
            int indexLowerSuccess = str.IndexOf("success");
            int indexName = str.IndexOf("Name:");
            int indexMarker = indexSuccess >= 0 ? indexSuccess : indexLowerSuccess;
            // The name is cut from after "Name: " to one character before the marker; the check
            // keeps that length from going negative. For "Name: ABC Success", indexName is 0 and
            // indexMarker is 10, so Substring(6, 3) gives "ABC". When both casings appear,
            // "Success" is used.
            if (indexName >= 0 && indexMarker >= indexName + 7)
            {
                read_chip = str.Substring(indexName + 6, indexMarker - indexName - 7);
            }
            process.WaitForExit();
            process.Close();

            return read_chip;
        }
        /// <summary>
        /// Launches the same identifychip command as chip_check but only reports whether either
        /// casing of "Success" appears anywhere in the output.
        /// </summary>
        private bool chip_check_bool(string chip_port)
        {
            Process process = new Process();
            process.StartInfo.FileName = "nvscmd.exe";
            process.StartInfo.Arguments = chip_port + " identifychip";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.Start();
            string str = process.StandardOutput.ReadToEnd();
            int indexSuccess = str.IndexOf("Success");
            int indexLowerSuccess = str.IndexOf("success");
            process.WaitForExit();
            process.Close();
            if (indexSuccess >= 0 || indexLowerSuccess >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Splits the text on single spaces and reads each token as consecutive two-digit hex
        /// pairs, appending the bytes from every token in order. An odd trailing digit is dropped,
        /// and tokens shorter than two characters add nothing. For example, "0A1 B2C3" gives 0A B2
        /// C3.
        /// </summary>
        private Byte[] StringToBytes(string s)
        {
            string[] strArray = s.Split(new char[]{' '});
            int length=strArray.Length;
            byte[] bytes1 = null;
            int count = 0;

            for (int j = 0; j < length; j++)
            {
                int length1 = strArray[j].Length;
                int countNew = length1 / 2;
                int tmp = 0;
                byte[] bytes = new byte[countNew];

                for (int i = 0; i < countNew; i++)
                {
                    string s1 = strArray[j].Substring(tmp, 2);
                    try
                    {
                        bytes[i] = Convert.ToByte(s1, 16);
                    }
                    catch
                    {
                        // A pair that is not hex, such as "ZZ" or "-1", leaves no data to set.
                        return null;
                    }
                    tmp = tmp + 2;
                }

                // The value of tmp is at least 2 only when this token produced at least one byte.
                if (tmp >= 2)
                {
                    // The result grows by copying: the earlier bytes go first, then this token's
                    // bytes are appended at offset count.
                    byte[] backByte = new byte[count + countNew];

                    if (bytes1 != null)
                    {
                        Array.Copy(bytes1, 0, backByte, 0, count);
                    }
                    Array.Copy(bytes, 0, backByte, count, countNew);
                    bytes1 = backByte;
                    count = count + countNew;
                }
            }
            // The result is still null if no token held a full pair, as with "" or "1 2".
            return bytes1;
        }
    }
}
