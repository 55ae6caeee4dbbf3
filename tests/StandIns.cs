/*
 * Starts one python3 helper process around the whole test namespace and collects the lines it
 * prints into a shared list that tests drain through Received. Tests also call Stop and Start
 * directly when a controller must be unreachable for a moment.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using NUnit.Framework;

namespace NorreRex.Tests
{
    // Runs stubs/standins.py (the config service and the controllers) for all tests, with http_proxy pointed at it.
    [SetUpFixture]
    public class StandIns
    {
        /// <summary>
        /// Two folders above the test assembly; the helper script and README.txt are both found
        /// from here.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(StandIns).Assembly.Location), "..", ".."));
        const int ServicePort = 18080;
        static Process process;
        static readonly List<string> received = new List<string>();

        [SetUp]
        public static void Start()
        {
            // Set in this process, so child processes started later inherit it and the
            // command-line runs also send their HTTP through the helper.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ServicePort);
            var psi = new ProcessStartInfo("python3", "-u stubs/standins.py " + ServicePort) { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            process = Process.Start(psi);
            // Lines arrive on another thread, so adding to the list takes its lock.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (received) received.Add(e.Data); };
            // stderr is read and discarded so the helper never blocks on a full pipe.
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Retries the connect every 100 ms; after 51 failed attempts, about 5 s, the last
            // SocketException is thrown.
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", ServicePort).Close(); return; }
                catch (SocketException) { if (i == 50) throw; Thread.Sleep(100); }
            }
        }

        [TearDown]
        public static void Stop()
        {
            process.Kill();
            process.WaitForExit();
        }

        // The commands the controllers printed since the last call ("PORT hh:hh"), waiting up to 3 s for count of them.
        public static List<string> Received(int count)
        {
            for (int i = 0; i < 30 && received.Count < count; i++) Thread.Sleep(100);
            // A final short wait lets late lines arrive before the list is copied and cleared.
            Thread.Sleep(100);
            lock (received)
            {
                var got = new List<string>(received);
                received.Clear();
                return got;
            }
        }
    }
}
