using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TestEngineAPI;
using Xunit;

namespace SelraVo.Tests
{
    // One Form_Main for the whole run (a second one would meet the single-copy guard), shown and
    // driven on a UI thread of its own; each test lays out the stand-in chips it needs.
    public class FormMainTests
    {
        static readonly Form_Main form = Start();

        static Form_Main Start()
        {
            Form_Main started = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                started = new Form_Main();
                started.Shown += delegate { shown.Set(); };
                Application.Run(started);
            });
            // Windows Forms controls and dialogs need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread lets the process end after the run even though the message loop
            // never exits.
            ui.IsBackground = true;
            ui.Start();
            // Blocks until the form is shown, so started is set and the form has a window handle
            // before any test calls Invoke on it.
            shown.WaitOne();
            return started;
        }

        static string Chip(string port)
        {
            return Path.Combine(Devices.Folder, port);
        }

        // Each argument is a port name, "=", then the chip file's lines separated by "|".
        static void Attach(params string[] chips)
        {
            // Deleting recursively clears chips left by earlier tests; with no arguments, an empty
            // folder is left, meaning no chips.
            if (Directory.Exists(Devices.Folder)) Directory.Delete(Devices.Folder, true);
            Directory.CreateDirectory(Devices.Folder);
            foreach (string chip in chips)
            {
                string[] parts = chip.Split('=');
                File.WriteAllLines(Chip(parts[0]), parts[1].Split('|'));
            }
        }

        static T OnForm<T>(Func<T> action)
        {
            // Invoke runs the delegate on the UI thread and waits for it; its result comes back as
            // object, hence the cast.
            return (T)form.Invoke(action);
        }

        static string Field(string name)
        {
            return OnForm(() => form.Controls[name].Text);
        }

        static void Click(string button)
        {
            // Returning 0 only lets the click fit the Func<T> shape of OnForm.
            OnForm(() => { ((Button)form.Controls[button]).PerformClick(); return 0; });
        }

        [Fact]
        public void Start_ShowsTheMainWindow()
        {
            Assert.True(OnForm(() => form.Visible));
            Assert.Equal("CalsaVio v1.1", OnForm(() => form.Text));
        }

        [Fact]
        public void PortInit_ListsThePorts_AndIdentifiesTheFirstChip()
        {
            // The chips are attached out of order; the expected list is sorted because Devices.All
            // sorts the files by ordinal name.
            Attach("USBDBG(200)=CHIP-B", "USBDBG(100)=CHIP-A|27D0 0001");
            Click("buttonConnect");
            ComboBox ports = (ComboBox)form.Controls["comboBox_Port"];
            Assert.Equal(new[] { "USBDBG(100)", "USBDBG(200)" }, OnForm(() => ports.Items.Cast<string>().ToArray()));
            Assert.Equal("USBDBG(100)", Field("comboBox_Port"));
            Assert.Equal("CHIP-A", Field("textBox_chip"));
            Assert.Equal("Connected", Field("textBoxmain"));

            Attach();
            Click("buttonConnect");
            Assert.Equal("Please Connect Device", Field("textBoxmain"));
        }

        [Fact]
        public void SetThenRead_GivesBackTheWordsWritten()
        {
            Attach("USBDBG(100)=CHIP-A|27D0 FFFF FFFF FFFF FFFF");
            Click("buttonConnect");
            OnForm(() => form.Controls["textBoxData"].Text = "12 34 56");
            Click("buttonWRAll");
            Assert.Equal("Set Success", Field("textBoxmain"));
            Assert.Equal("12 34 56 00", Field("textBoxData"));
            // The expected file pairs the text bytes into words low byte first: "12 34" becomes
            // 3412, and the odd "56" becomes 0056.
            Assert.Equal(new[] { "CHIP-A", "27D0 3412 0056" }, File.ReadAllLines(Chip("USBDBG(100)")));

            OnForm(() => form.Controls["textBoxData"].Text = "");
            Click("buttonRdALL");
            Assert.Equal("Read Success", Field("textBoxmain"));
            Assert.Equal("12 34 56 00", Field("textBoxData"));
        }

        [Fact]
        public void ReadOfAMissingKey_AndSetOfNoOrNonHexData_Fail()
        {
            // This chip holds only key 1234, not the 27D0 the other tests use, so the read is
            // expected to fail.
            Attach("USBDBG(100)=CHIP-A|1234 0001");
            Click("buttonConnect");
            Click("buttonRdALL");
            Assert.Equal("Read Fail", Field("textBoxmain"));

            OnForm(() => form.Controls["textBoxData"].Text = "");
            Click("buttonWRAll");
            Assert.Equal("No Data", Field("textBoxmain"));

            OnForm(() => form.Controls["textBoxData"].Text = "ZZ");
            Click("buttonWRAll");
            Assert.Equal("No Data", Field("textBoxmain"));
        }

        [Fact]
        public void Closing_AsksFirst_AndNoKeepsTheWindowOpen()
        {
            // BeginInvoke returns at once; a blocking Invoke would wait on the modal question that
            // Close raises.
            form.BeginInvoke(new Action(form.Close));
            Form question = null;
            // Polls for up to about five seconds, 50 tries of 100 ms, for a second open form.
            for (int i = 0; i < 50 && question == null; i++)
            {
                Thread.Sleep(100);
                question = OnForm(() => Application.OpenForms.Cast<Form>().FirstOrDefault(open => open != form));
            }
            Assert.NotNull(question);
            // Setting DialogResult closes the modal question with that answer.
            OnForm(() => question.DialogResult = DialogResult.No);
            Thread.Sleep(500);
            Assert.True(OnForm(() => form.Visible && !question.Visible));
        }
    }
}
