/*
 * Launches the program's assembly under mono as a separate process, each test in a fresh temporary
 * working folder, and checks its captured standard output along with the commands StandIns reports
 * the controllers received. Start quotes every argument and redirects stdout; Run waits for exit
 * and normalises line endings; LoggedIn first does a credential run so the account cache exists
 * before the run under test. SetUp drains StandIns.Received so commands left from an earlier test
 * are not counted. Later runs in a test rely on the cache written by the earlier log-in run in the
 * same folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace NorreRex.Tests
{
    // Runs the built NorreRex.exe as a user does: mono, in a temp working folder, against the stand-ins.
    [TestFixture]
    public class CommandLineTests
    {
        /// <summary>
        /// Shared with MainWindowTests, which logs in through the dialog with the same pair; this
        /// pair yields an account with 2 properties.
        /// </summary>
        public const string Email = "sam@norrerex.test", Password = "lights0n";
        /// <summary>
        /// Per-test working folder; the executable writes its cache and pid files here, so one
        /// test's cache cannot carry into the next.
        /// </summary>
        string dir;

        [SetUp]
        public void NewWorkingFolder()
        {
            // The "N" format gives 32 hex digits with no dashes, making the folder name unique per
            // test.
            dir = Path.Combine(Path.GetTempPath(), "NorreRexCli" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // A count of 0 skips the waiting loop, so this only pauses briefly and throws away
            // whatever is still buffered.
            StandIns.Received(0);
        }

        Process Start(params string[] args)
        {
            // The test assembly references the program, so the assembly holding _frmMain is the
            // executable to launch.
            string exe = typeof(_frmMain).Assembly.Location;
            // Each argument is wrapped in double quotes so values with spaces, such as "Living
            // Room", arrive as one argument.
            return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
                { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true });
        }

        string Run(params string[] args)
        {
            using (Process p = Start(args))
            {
                // Reads to the end before WaitForExit, because waiting first could block if the
                // child fills the redirected pipe.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // CRLF becomes LF so the expected strings can use \n whatever line ending the
                // program writes.
                return output.Replace("\r\n", "\n");
            }
        }

        string LoggedIn(params string[] args)
        {
            // -c with email and password logs in and writes the cache; the following run then
            // works from that cache without credentials.
            StringAssert.Contains("Account loaded, 2 properties", Run("-c", Email, Password, "ls"));
            return Run(args);
        }

        /// <summary>
        /// True once the executable has written its account cache into the working folder.
        /// </summary>
        bool Cached { get { return File.Exists(Path.Combine(dir, "NorreRex.data")); } }

        [Test]
        public void C1_LogInCachesTheAccount_WrongPasswordFindsNone()
        {
            // A wrong password still prints the Loading line, but loads no account and writes no
            // cache.
            string output = Run("-c", Email, "wrong", "ls");
            StringAssert.Contains("Loading " + Email, output);
            StringAssert.DoesNotContain("Account loaded", output);
            Assert.IsFalse(Cached);
            output = Run("-c", Email, Password, "ls");
            // Both lines must be adjacent, with nothing printed between loading and the property
            // count.
            StringAssert.Contains("Loading " + Email + "\nAccount loaded, 2 properties", output);
            Assert.IsTrue(Cached);
        }

        [Test]
        public void C2_ListsPropertiesRoomsDevicesAndMacros()
        {
            // EndsWith pins the whole tree: each property with its controller host and port (47101
            // for Home, 47102 for Cabin), its rooms and devices, then a Macros branch with that
            // property's macros.
            StringAssert.EndsWith("Listing account " + Email + "\nHome @ 127.0.0.1:47101\n  |___ Living Room\n        |___ Lamp\n        |___ Fan\n" +
                "  |___ Kitchen\n        |___ Spots\n  |___ Macros\n        |___ Evening\n        |___ All Off\n" +
                "Cabin @ 127.0.0.1:47102\n  |___ Porch\n        |___ Light\n  |___ Macros\n        |___ Arrive\n", LoggedIn("ls"));
        }

        [Test]
        public void C3_SwitchesOn()
        {
            // Property and room match case-insensitively ("home", "LIVING ROOM"), while the output
            // echoes the stored spelling; -O sends the exact bytes 01:01 to port 47101.
            StringAssert.Contains("Switching Living Room Lamp On\n", LoggedIn("-p", "home", "-r", "LIVING ROOM", "-d", "Lamp", "-O"));
            CollectionAssert.AreEqual(new[] { "47101 01:01" }, StandIns.Received(1));
        }

        [Test]
        public void C4_SwitchesOff_AlsoAtLevelZero()
        {
            StringAssert.Contains("Switching Kitchen Spots Off\n", LoggedIn("-p", "Home", "-r", "Kitchen", "-d", "Spots", "-o"));
            // A level of 0 prints the same Off line and sends the same bytes as -o, so level 0 is
            // treated as switching off rather than dimming.
            StringAssert.Contains("Switching Kitchen Spots Off\n", Run("-p", "Home", "-r", "Kitchen", "-d", "Spots", "-l", "0"));
            CollectionAssert.AreEqual(new[] { "47101 03:02:FF", "47101 03:02:FF" }, StandIns.Received(2));
        }

        [Test]
        public void C5_DimsToTheStepOfTheLevel_OverHundredCountsAsHundred()
        {
            StringAssert.Contains("Dimming Living Room Lamp to 50%", LoggedIn("-p", "Home", "-r", "Living Room", "-d", "Lamp", "-l", "50"));
            StringAssert.Contains("Dimming Living Room Lamp to 100%", Run("-p", "Home", "-r", "Living Room", "-d", "Lamp", "-l", "150"));
            Run("-p", "Home", "-r", "Kitchen", "-d", "Spots", "-l", "75");
            // Received(3) waits for the commands of all three runs in run order; the expected
            // bytes fix how each level maps for each device, so changing the level-to-step
            // rounding changes these strings.
            CollectionAssert.AreEqual(new[] { "47101 01:12", "47101 01:14", "47101 03:11" }, StandIns.Received(3));
        }

        [Test]
        public void C6_RunsAMacroInOrder()
        {
            // Macro names match case-insensitively.
            StringAssert.Contains("Executing macro Evening . . .", LoggedIn("-p", "Home", "-m", "evening"));
            // All three commands go to the property's single controller port and must arrive in
            // exactly this order.
            CollectionAssert.AreEqual(new[] { "47101 01:12", "47101 02:02", "47101 03:01:FF" }, StandIns.Received(3));
        }

        [Test]
        public void C7_LogsTheTransmission()
        {
            // -v writes the log to stdout; with no -O, -o or -l the device is switched on, as the
            // last check in C11 also shows.
            string output = LoggedIn("-p", "Cabin", "-r", "Porch", "-d", "Light", "-v");
            // Matches a four-digit year then two-digit fields joined by dashes and colons, and the
            // logged-in email in parentheses; Regex.Escape keeps the email's dots literal.
            string log = @"LOG: \d{4}-\d\d-\d\d:\d\d:\d\d:\d\d \(" + Regex.Escape(Email) + @"\) ";
            StringAssert.IsMatch(log + "Connecting to 127.0.0.1 on port 47102\n" + log + "Connected!\n" + log + "Writing 0A:01 . . .\n", output);
            // The two spaces before the dots after Closing connection are part of the expected
            // text.
            StringAssert.IsMatch(log + @"Got 1 byte Ack!\n" + log + "Closing connection  . . .\n" + log + "Done\n", output);
            CollectionAssert.AreEqual(new[] { "47102 0A:01" }, StandIns.Received(1));
        }

        [Test]
        public void C8_ConcurrencyProtectionHoldsAPidFileWhileSending()
        {
            // Writes the cache so the following runs need no credentials.
            LoggedIn("ls");
            // The pid file is named after the controller's host and port, in the working folder.
            string pid = Path.Combine(dir, "127.0.0.1.47101");
            bool seen = false;
            using (Process p = Start("-p", "Home", "-m", "Evening", "--Concurrent"))
                while (!p.WaitForExit(5)) seen |= File.Exists(pid);
            Assert.IsTrue(seen);
            // After exit the file must be gone, or the next --Concurrent run against this
            // controller would time out.
            Assert.IsFalse(File.Exists(pid));
            Assert.AreEqual(3, StandIns.Received(3).Count);

            // With the pid file already present, the run gives up with a timeout message and sends
            // nothing.
            File.Create(pid).Close();
            StringAssert.Contains("Concurrency protection timeout for 127.0.0.1.47101", Run("-p", "Home", "-r", "Kitchen", "-d", "Spots", "--Concurrent"));
            CollectionAssert.IsEmpty(StandIns.Received(0));
        }

        [Test]
        public void C9_NoSerializeAndRemConfigLeaveNoAccount()
        {
            // --NoSerialize still logs in and lists but writes no cache, so the credential-less
            // run that follows fails.
            StringAssert.Contains("Lamp", Run("-c", Email, Password, "--NoSerialize", "ls"));
            Assert.IsFalse(Cached);
            StringAssert.Contains("You must set credentials", Run("ls"));
            LoggedIn("ls");
            // --RemConfig removes the cache LoggedIn just wrote before listing, so the same run
            // already lacks credentials.
            StringAssert.Contains("You must set credentials", Run("--RemConfig", "ls"));
            Assert.IsFalse(Cached);
        }

        [Test]
        public void C10_UsageForQuestionMarkAndUnreadableArguments()
        {
            // Usage text is README.txt from the source tree with line endings normalised; the
            // program prints it followed by one extra newline.
            string readme = File.ReadAllText(Path.Combine(StandIns.Root, "src", "README.txt")).Replace("\r\n", "\n");
            Assert.AreEqual(readme + "\n", Run("-?"));
            // A non-numeric level makes the command line unreadable and prints the same usage
            // instead of a specific error.
            Assert.AreEqual(readme + "\n", Run("-p", "Home", "-r", "Kitchen", "-d", "Spots", "-l", "x"));
        }

        [Test]
        public void C11_ErrorsTheCodeChecks()
        {
            // Error messages show the requested name upper-cased, whatever case was typed.
            StringAssert.Contains("You must set credentials", Run("-p", "Home", "-r", "Kitchen", "-d", "Spots"));
            StringAssert.Contains("Property 'ATTIC' not found", LoggedIn("-p", "Attic", "-m", "Evening"));
            StringAssert.Contains("Room 'GARAGE' not found", Run("-p", "Home", "-r", "Garage", "-d", "Spots"));
            StringAssert.Contains("Device 'OVEN' not found", Run("-p", "Home", "-r", "Kitchen", "-d", "Oven"));
            // Arrive belongs to Cabin, so asking for it under Home fails: macros are looked up per
            // property.
            StringAssert.Contains("Macro 'ARRIVE' not found", Run("-p", "Home", "-m", "Arrive"));
            // None of the lookup errors reach a controller.
            CollectionAssert.IsEmpty(StandIns.Received(0));
            // With the helper process stopped nothing listens on the controller port; the program
            // still prints the switching line, then Error!, and finally restarts the helper for
            // later tests.
            StandIns.Stop();
            try
            {
                StringAssert.Contains("Switching Kitchen Spots On\nError!", Run("-p", "Home", "-r", "Kitchen", "-d", "Spots"));
            }
            finally { StandIns.Start(); }
        }
    }
}
