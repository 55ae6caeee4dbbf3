/*
 * Builds _frmMain inside the test process, reaches its controls and private fields by reflection,
 * and presses them with PerformClick. Message boxes and the login dialog are modal and block the
 * calling code, so Answer starts a timer on the same message loop that finds each newly shown form
 * and passes it to the next scripted answer. SetUp gives each test a fresh working folder as the
 * current directory and logs in once through the dialog, so every test starts with the cache
 * written and the rows built. TearDown disposes that window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using NUnit.Framework;

namespace NorreRex.Tests
{
    // Drives the main window in this process, under Xvfb, through its own menu items and row buttons.
    [TestFixture]
    public class MainWindowTests
    {
        _frmMain form;
        string dir;

        static T Get<T>(object owner, string field)
        {
            // Looks up instance fields public or not, so designer-private controls and fields such
            // as msgbox_text can be read; a misspelled name makes GetField return null and this
            // line throw.
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        static void Click(object owner, string field)
        {
            object item = Get<object>(owner, field);
            // Anything that is not a ToolStripItem is cast to Button, so any other control type
            // throws here.
            if (item is ToolStripItem) ((ToolStripItem)item).PerformClick(); else ((Button)item).PerformClick();
        }

        // Runs act while a timer hands each new box or dialog, in turn, to the next answer, which closes it.
        static void Answer(Action act, params Action<Form>[] answers)
        {
            // Index of the next scripted answer; it also counts forms that got no answer.
            int next = 0;
            // Forms already open before act, the main window among them, are never treated as new.
            var seen = Application.OpenForms.Cast<Form>().ToList();
            // A Windows Forms Timer ticks on the UI thread, so it keeps firing inside the modal
            // loop a dialog or message box runs while act is blocked.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // When several new forms are visible, a modal one is preferred so the dialog is
                // answered before the window that opened it.
                Form f = Application.OpenForms.Cast<Form>().Where(x => x.Visible && !seen.Contains(x)).OrderByDescending(x => x.Modal).FirstOrDefault();
                if (f == null) return;
                seen.Add(f);
                // Forms beyond the script are closed but still counted, so the assertion below
                // fails on any unexpected box.
                if (next < answers.Length) answers[next](f); else f.Close();
                next++;
            };
            timer.Start();
            // Disposing in finally stops the timer even if act throws, so it cannot answer forms
            // in a later test.
            try { act(); } finally { timer.Dispose(); }
            Assert.AreEqual(answers.Length, next, "boxes and dialogs shown");
        }

        static Action<Form> LogIn(string email, string password)
        {
            return f =>
            {
                // The answer requires the first new form to be the login dialog.
                Assert.IsInstanceOf<_frmLogin>(f);
                Get<TextBox>(f, "txtEmail").Text = email;
                Get<TextBox>(f, "txtPassword").Text = password;
                // cmdOK carries DialogResult OK, so clicking it closes the dialog with that
                // result.
                Click(f, "cmdOK");
            };
        }

        static Action<Form> Box(Action<string> check)
        {
            // Reads the box's message from its msgbox_text field, runs the check, then closes the
            // box.
            return f => { check(Get<string>(f, "msgbox_text")); f.Close(); };
        }

        /// <summary>
        /// Every control in pnlDevices is cast to DeviceControl, one row per macro or device.
        /// </summary>
        List<DeviceControl> Rows { get { return Get<Panel>(form, "pnlDevices").Controls.Cast<DeviceControl>().ToList(); } }

        [SetUp]
        public void StartLoggedIn()
        {
            dir = Path.Combine(Path.GetTempPath(), "NorreRexGui" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The program finds its cache file relative to the current directory, so each test
            // starts with none.
            Environment.CurrentDirectory = dir;
            form = new _frmMain();
            // With no cache, showing the main window opens the login dialog, which Answer fills in
            // and confirms.
            Answer(() => form.Show(), LogIn(CommandLineTests.Email, CommandLineTests.Password));
            // Drains commands from earlier tests so each test counts only its own.
            StandIns.Received(0);
        }

        [TearDown]
        public void Close()
        {
            form.Dispose();
        }

        [Test]
        public void G1_G10_StartsWithNoArgumentsAndExits()
        {
            // A fresh folder named after the test folder plus Main, holding no cache, so the entry
            // point must show the login dialog itself.
            Directory.CreateDirectory(dir += "Main");
            Environment.CurrentDirectory = dir;
            // An empty argument array takes the windowed path; the call blocks in its message loop
            // until the second answer checks for 7 rows and clicks Exit.
            Answer(() => typeof(_frmMain).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }),
                LogIn(CommandLineTests.Email, CommandLineTests.Password),
                f => { Assert.AreEqual(7, Get<Panel>(f, "pnlDevices").Controls.Count); Click(f, "exitToolStripMenuItem"); });
            // After exit no visible form remains except the window SetUp created.
            Assert.IsFalse(Application.OpenForms.Cast<Form>().Any(f => f.Visible && f != form));
        }

        [Test]
        public void G1_G2_LogsInOnceThenStartsFromTheCache_WhenItHoldsAnAccountOnly()
        {
            // SetUp's login has already written the cache.
            Assert.IsTrue(File.Exists("NorreRex.data"));
            // Rows come per property with macros first, labelled with the room Scene, then devices
            // in room order.
            CollectionAssert.AreEqual(new[] { "Home Scene Evening", "Home Scene All Off", "Home Living Room Lamp", "Home Living Room Fan", "Home Kitchen Spots", "Cabin Scene Arrive", "Cabin Porch Light" },
                Rows.Select(r => Get<Label>(r, "lblProperty").Text + " " + Get<Label>(r, "lblRoom").Text + " " + Get<Label>(r, "lblDevice").Text));
            using (var again = new _frmMain())
            {
                // A second window in the same folder loads from the cache, so no form appears and
                // Answer expects none.
                Answer(() => again.Show());
                Assert.AreEqual(7, Get<Panel>(again, "pnlDevices").Controls.Count);
            }
            // Overwrites the cache with a serialized object of another type; a new window must
            // then ask for credentials again.
            using (var stream = File.Create("NorreRex.data")) new BinaryFormatter().Serialize(stream, new NotAnAccount());
            using (var other = new _frmMain())
                Answer(() => other.Show(), LogIn(CommandLineTests.Email, CommandLineTests.Password));
            // Made stays false only if the object was never rebuilt from the file while the cache
            // was read.
            Assert.IsFalse(NotAnAccount.Made, "made from the cache");
        }

        [Serializable]
        class NotAnAccount
        {
            /// <summary>
            /// Static, so it can be checked after the instance is gone.
            /// </summary>
            public static bool Made;

            /// <summary>
            /// Called as the formatter starts rebuilding an instance, before any field is filled.
            /// </summary>
            [OnDeserializing]
            void Making(StreamingContext context) { Made = true; }
        }

        [Test]
        public void G2_RefreshLogsInAgain_NoPropertiesBox()
        {
            // Refresh logs in again even with a cache, and the new account's rows replace the old
            // ones: this account has 2.
            Answer(() => Click(form, "refreshFromNorreRexcomToolStripMenuItem"), LogIn("jo@norrerex.test", "b1ue-d00r"));
            Assert.AreEqual(2, Rows.Count);
            // A failed login finds no properties, and the program says so in a box that must be
            // the second form shown.
            Answer(() => Click(form, "refreshFromNorreRexcomToolStripMenuItem"), LogIn("jo@norrerex.test", "wrong"),
                Box(text => StringAssert.StartsWith("No Properties were found.", text)));
        }

        [Test]
        public void G3_G9_SwitchesFromARowAndLogsIt_ErrorBoxWhenTheControllerIsDown()
        {
            // Macro rows have a null Device, so that is checked before the name.
            DeviceControl lamp = Rows.First(r => r.Device != null && r.Device.Name == "Lamp");
            // Opening the log empties it, so the later check sees only the two sends below.
            Answer(() => Click(form, "showLogToolStripMenuItem"), Box(text => { }));
            Click(lamp, "cmdOn");
            Click(lamp, "cmdOff");
            // On and Off send different commands to the same port.
            CollectionAssert.AreEqual(new[] { "47101 01:01", "47101 01:02" }, StandIns.Received(2));
            Answer(() => Click(form, "showLogToolStripMenuItem"), Box(text =>
            {
                // Log lines in the box are tab-indented and end in CRLF, unlike the stdout log in
                // CommandLineTests.
                StringAssert.Contains("\tConnecting to 127.0.0.1 on port 47101\r\n", text);
                StringAssert.Contains("\tWriting 01:02 . . .\r\n", text);
                StringAssert.EndsWith("\tDone\r\n", text);
            }));
            // A second showing finds the log empty, so showing it also clears it.
            Answer(() => Click(form, "showLogToolStripMenuItem"), Box(text => Assert.IsEmpty(text)));
            StandIns.Stop();
            // With the helper stopped, the click raises a box reading exactly Error; finally
            // restarts the helper for later tests.
            try { Answer(() => Click(lamp, "cmdOn"), Box(text => Assert.AreEqual("Error", text))); }
            finally { StandIns.Start(); }
        }

        [Test]
        public void G4_ActivatesAMacroFromARow()
        {
            Click(Rows.First(r => r.Macro != null && r.Macro.Name == "Arrive"), "cmdRun");
            // Arrive sends its two commands to Cabin's port, in this order.
            CollectionAssert.AreEqual(new[] { "47102 0A:01", "47102 0A:02" }, StandIns.Received(2));
        }

        [Test]
        public void G5_G6_BuildsBatAndShellFiles()
        {
            Click(form, "buildBatsToolStripMenuItem");
            Click(form, "buildShToolStripMenuItem");
            // Each menu item writes its scripts into the current folder, 8 files of each kind.
            Assert.AreEqual(8, Directory.GetFiles(dir, "*.bat").Length);
            Assert.AreEqual(8, Directory.GetFiles(dir, "*.sh").Length);
            // File names join property, room, device and action with spaces removed; the .bat
            // starts with an empty line, the .sh with a bash shebang and runs the executable
            // through mono.
            CollectionAssert.AreEqual(new[] { "", "NorreRex.exe -p \"Home\" -r \"Living Room\" -d \"Lamp\" -O" }, File.ReadAllLines("HomeLivingRoomLampOn.bat"));
            CollectionAssert.AreEqual(new[] { "#!/bin/bash", "mono NorreRex.exe -p \"Cabin\" -r \"Porch\" -d \"Light\" -o" }, File.ReadAllLines("CabinPorchLightOff.sh"));
        }

        [Test]
        public void G7_G8_HowtoAndAboutBoxes()
        {
            string readme = File.ReadAllText(Path.Combine(StandIns.Root, "src", "README.txt"));
            // The howto box shows README.txt unchanged, line endings included.
            Answer(() => Click(form, "commandLineHowtoToolStripMenuItem"), Box(text => Assert.AreEqual(readme, text)));
            // The about text is compared exactly, so any change to it fails here.
            Answer(() => Click(form, "aboutToolStripMenuItem"), Box(text => Assert.AreEqual("NorreRex.example Simple test client - v2.95 cli", text)));
        }
    }
}
