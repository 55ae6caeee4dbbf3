/*
 * This is the command-line and GUI entry point. With no arguments it opens the main form.
 * Otherwise it parses switches, loads the account and finds a property by name. It then either
 * runs a macro or switches or dims one device in a room. An optional lock file named after the
 * controller's IP and port keeps concurrent runs from talking to the same controller at once. Any
 * exception ends the run with only its message printed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace NorreRex
{
  static class Program
  {
    static bool runGui = false;
    static bool list = false;
    static bool usePid = false;
    public static string VERSION = "2.95 cli";
    /// <summary>
    /// ParseArgs stores these names upper-cased and trimmed. Lookups compare them against
    /// upper-cased object names, so matching ignores case.
    /// </summary>
    static string Room = string.Empty, Property = string.Empty, Device = string.Empty, Macro = string.Empty;
    static bool Op = true;
    /// <summary>
    /// -1 means no dim level was requested, so the on/off path is used with Op choosing the
    /// direction.
    /// </summary>
    static int Level = -1;

    static string AccountAddress = string.Empty;
    static string AccountPassword = string.Empty;
    static bool verbose = false;

    static bool autoSaveConfig = true;

    [STAThread]
    static void Main(string[] args)
    {
      try
      {
        runGui = args.Length == 0;
        if (runGui)
          Application.Run(new _frmMain());
        else if (ParseArgs(args))
        {
          Console.WriteLine("NorreRex.net v" + VERSION + " - Sam Carver");

          if (AccountAddress != string.Empty)
            Console.WriteLine("Loading " + AccountAddress);

          Account ac = Account.Load(AccountAddress, AccountPassword, autoSaveConfig);

          if (ac.Houses.Count > 0)
            Console.WriteLine("Account loaded, " + ac.Houses.Count + " properties");

          // The credentials check comes after loading, so an empty email stops the run before
          // listing or any command.
          if (string.IsNullOrEmpty(ac.EmailAddress))
          {
            Console.WriteLine("You must set credentials");
            return;
          }

          if (list)
          {
            List(ac);
            return;
          }

          House h = null;

          try
          {
            // First throws when nothing matches, and the empty catch leaves h null so the check
            // below reports "not found". The room, device and macro lookups follow the same
            // pattern.
            h = ac.Houses.Where(p => p.Name.ToUpper() == Property).First();
          }
          catch
          {
          }

          if (h == null)
          {
            Console.WriteLine("Property '" + Property + "' not found");
            return;
          }

          // Verbose mode subscribes to the transmitter's log event. Every SendData step is then
          // printed with a timestamp and the account email.
          if (verbose)
            h.xmitter._OnLogInfo += (log) => { Console.WriteLine("LOG: " + DateTime.Now.ToString("yyyy-MM-dd:HH:mm:ss") + " (" + ac.EmailAddress + ") " + log); };

          if (Macro != string.Empty)
          {
            Macro m = null;

            try
            {
              m = h.Macros.Where(mc => mc.Name.ToUpper() == Macro).First();
            }
            catch
            {
            }

            if (m == null)
            {
              Console.WriteLine("Macro '" + Macro + "' not found");
              return;
            }

            Console.WriteLine("Executing macro " + m.Name + " . . .");

            // The lock is taken only after the macro is found. If it times out, nothing is sent to
            // the controller.
            if (WaitCreatePid(h.ControllerIP + "." + h.ControllerPort) == false)
              return;

            if (m.Run() == false)
              Console.WriteLine("Error!");

            killPid(h.ControllerIP + "." + h.ControllerPort);

            return;
          }
          else
          {
            Room r = null;

            try
            {
              r = h.Rooms.Where(rm => rm.Name.ToUpper() == Room).First();
            }
            catch
            {
            }

            if (r == null)
            {
              Console.WriteLine("Room '" + Room + "' not found");
              return;
            }

            Device d = null;

            try
            {
              d = r.Devices.Where(dv => dv.Name.ToUpper() == Device).First();
            }
            catch
            {
            }

            if (d == null)
            {
              Console.WriteLine("Device '" + Device + "' not found");
              return;
            }

            if (Level < 0)
            {
              Console.Write("Switching " + r.Name + " " + d.Name + " ");

              if (WaitCreatePid(h.ControllerIP + "." + h.ControllerPort) == false)
                return;

              if (Op)
              {
                Console.Write("On\r\n");

                if (d.SwitchOn() == false)
                  Console.WriteLine("Error!");
              }
              else
              {
                Console.Write("Off\r\n");

                if (d.SwitchOff() == false)
                  Console.WriteLine("Error!");
              }

              killPid(h.ControllerIP + "." + h.ControllerPort);
            }
            else
            {
              // The decimal cast keeps the division from truncating to zero. For example, with 11
              // dim entries and -l 50, the result is 10/100*50 = 5.0, giving step 5. With -l 33
              // the result is 3.3, which truncates to 3. Level is at most 100 here, so the step
              // never passes the last index.
              decimal steps = ((decimal)d.dims.Count - 1) / 100 * Level;

              int i_steps = (int)steps;

              Console.WriteLine("Dimming " + r.Name + " " + d.Name + " to " + Level + "%");

              if (WaitCreatePid(h.ControllerIP + "." + h.ControllerPort) == false)
                return;

              if (d.Dim(i_steps) == false)
                Console.WriteLine("Error!");

              killPid(h.ControllerIP + "." + h.ControllerPort);
            }
          }
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// CreateNew throws IOException while the file exists. The method retries every 500 ms for 10
    /// attempts (about 5 s) and then gives up. When --Concurrent is not set, it returns true at
    /// once.
    /// </summary>
    static bool WaitCreatePid(string pidFile)
    {
      if (usePid)
      {
        int wait = 10;

        while (true)
        {
          try
          {
            File.Open(pidFile, FileMode.CreateNew).Close();
            break;
          }
          catch (IOException)
          {
          }

          Thread.Sleep(500);

          wait--;

          if (wait == 0)
          {
            Console.WriteLine("\r\nConcurrency protection timeout for " + pidFile);
            return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// This removes the lock so the next waiting run can create it. Failures are ignored.
    /// </summary>
    static void killPid(string pidFile)
    {
      if (usePid)
      {
        try
        {
          File.Delete(pidFile);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Prints each property with its controller address, its rooms and devices as a tree, then its
    /// macros.
    /// </summary>
    static void List(Account ac)
    {
      Console.WriteLine("Listing account " + ac.EmailAddress);

      foreach (House h in ac.Houses)
      {
        Console.WriteLine(h.Name + " @ " + h.ControllerIP + ":" + h.ControllerPort);

        foreach(Room r in h.Rooms)
        {
          Console.WriteLine ( "  |___ " + r.Name ) ;

          foreach ( Device d in r.Devices )
          {
            Console.WriteLine ( "        |___ " + d.Name ) ;
          }
        }

        Console.WriteLine("  |___ Macros");

        foreach (Macro m in h.Macros)
        {
          Console.WriteLine("        |___ " + m.Name);
        }
      }
    }

    /// <summary>
    /// Every argument is tested against every switch. Switch values are read from args[i + 1]
    /// without being skipped, so a value equal to a switch name is also acted on as that switch. A
    /// missing value or a non-numeric level throws, which is caught here to show usage and return
    /// false.
    /// </summary>
    static bool ParseArgs(string[] args)
    {
      try
      {
        for (int i = 0; i < args.Length; i++)
        {
          if (args[i] == "-c")
          {
            try
            {
              // -c removes the saved config file in the working directory. It then takes the next
              // two arguments as the account address and password.
              File.Delete("NorreRex.data");
            }
            catch
            {
            }
            AccountAddress = args[i + 1].Trim();
            AccountPassword = args[i + 2];
          }

          if (args[i] == "ls")
            list = true;

          if (args[i] == "--NoSerialize")
            autoSaveConfig = false;

          if (args[i] == "--Concurrent")
            usePid = true;

          if (args[i] == "--RemConfig")
            try
            {
              File.Delete("NorreRex.data");
            }
            catch
            {
            }

          if (args[i] == "-p")
            Property = args[i + 1].ToUpper().Trim();

          if (args[i] == "-r")
            Room = args[i + 1].ToUpper().Trim();

          if (args[i] == "-d")
            Device = args[i + 1].ToUpper().Trim();

          if (args[i] == "-m")
            Macro = args[i + 1].ToUpper().Trim();

          if (args[i] == "-O")
            Op = true;

          if (args[i] == "-o")
            Op = false;

          if (args[i] == "-v")
            verbose = true;

          if (args[i] == "-l")
            Level = int.Parse(args[i + 1]);

          // -? stops parsing at once, so any switches after it are ignored.
          if (args[i] == "-?")
          {
            ShowUsage(true);
            runGui = false;
            return false;
          }
        }

        // A level of 0 is turned into a plain switch-off. Levels above 100 are capped. Negative
        // values stay negative and take the on/off path.
        if (Level == 0)
        {
          Level = -1;
          Op = false;
        }

        if (Level > 100)
          Level = 100;

        // Listing needs no target. A macro needs only a property. Otherwise property, room and
        // device are all required. A false return here prints nothing, and Main simply exits.
        if (list)
          return true;

        if (Macro != string.Empty && Property != string.Empty)
          return true;
        else
          return (Property != string.Empty && Room != string.Empty && Device != string.Empty);
      }
      catch
      {
        ShowUsage(true);
        return false;
      }
    }

    /// <summary>
    /// Reads the README embedded in the assembly. When cm is true it prints the text to the
    /// console; otherwise it shows the text in a message box.
    /// </summary>
    public static void ShowUsage(bool cm)
    {
      string readme = string.Empty;

      using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("NorreRex.README.txt")))
      {
        readme = sr.ReadToEnd();
        sr.Close();
      }

      if (cm)
      {
        try
        {
          Console.WriteLine(readme);
        }
        catch
        {
        }
      }
      else
        MessageBox.Show(readme, "Command Line Howto");
    }
  }
}
