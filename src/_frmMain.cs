/*
 * The main window. On load it restores the cached Account, or an empty one, asks for a login when
 * no email address is known, and otherwise fills pnlDevices with stacked DeviceControl rows: each
 * house's scenes first, then its devices room by room. A successful login re-fetches the setup,
 * saves it and rebuilds the rows. Transmitter log messages collect in sLog, which the log menu
 * item shows and then clears. The File menu can also write an On and an Off script per device.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms.Design;
using System.Runtime.Serialization.Formatters.Binary;

namespace NorreRex
{
    using System.Windows.Forms;
    using System.IO;
    using NorreRex.Properties;

    public partial class _frmMain : Form
    {
        /// <summary>
        /// Collects timestamped transmitter messages and the text of layout exceptions. It is
        /// cleared only after being shown.
        /// </summary>
        string sLog;
        Account Ac;
        public _frmMain()
        {
            InitializeComponent();
        }

        private void _frmMain_Load(object sender, EventArgs e)
        {
             showLogToolStripMenuItem.Checked =  false;
             // With no cache file, the new account keeps EmailAddress as string.Empty and fetches
             // nothing, so the check on the next line opens the login dialog.
             Ac = Account.Load(string.Empty, string.Empty, true);
             if (Ac.EmailAddress == string.Empty) ShowAndDoLogin();
             else LoadSwitches();
        }

        private void ShowLoginAlert()
        {
            MessageBox.Show("No Properties were found.\nPlease check:\n1. Your internet connection\n2.Your login credentials\n3. Your property setup", "Error");
        }

       
        /// <summary>
        /// Rows are disposed from last to first because disposing a control removes it from
        /// Controls, and counting down keeps the remaining indices valid.
        /// </summary>
        private void LoadSwitches()
        {
            for (int i = pnlDevices.Controls.Count - 1; i >= 0; i--) pnlDevices.Controls[i].Dispose();
            pnlDevices.Controls.Clear();
            // Each row sits directly below the previous one. With the designer's 30 px row height,
            // two scenes and three devices get tops 10, 40, 70, 100 and 130. vertPos ends at 160,
            // and the form height becomes 230.
            int vertPos = 10;
            if (Ac.Houses.Count == 0)
            {
                ShowLoginAlert();
                return;
            }
            foreach (House h in Ac.Houses)
            {
                try
                {
                    // An exception here, for example from a null xmitter, is logged and ends only
                    // this house. Rows already added for it stay, and the next house is still laid
                    // out.
                    h.xmitter._OnLogInfo += new Transmitter.OnLogHandler(xmitter__OnLogInfo);               
                    foreach (Macro m in h.Macros)
                    {
                        DeviceControl dc = new DeviceControl();
                        dc.Macro = m;
                        pnlDevices.Controls.Add(dc);
                        dc.Left = 5;
                        dc.Top = vertPos;
                        vertPos += dc.Height;
                    }
                    foreach (Room r in h.Rooms)
                    {
                        foreach (Device d in r.Devices)
                        {
                            DeviceControl dc = new DeviceControl();
                            dc.Device = d;
                            pnlDevices.Controls.Add(dc);
                            dc.Left = 5;
                            dc.Top = vertPos;
                            vertPos += dc.Height;                            
                        }
                    }
                    this.Height = vertPos + 70;
                }
                catch (Exception ex) 
                { 
                    sLog += ex.ToString(); 
                }
            }
        }
       

        /// <summary>
        /// sender must be a MenuItem whose Tag holds a Macro. The wait cursor covers Run's blocking
        /// sleeps and is restored even on failure, since Run does not throw.
        /// </summary>
        void i_Click(object sender, EventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            Macro m = (Macro)mi.Tag;
            this.Cursor = Cursors.WaitCursor;
            if (!m.Run())
            {
                MessageBox.Show(Resources.ControlError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);  
            }
            this.Cursor = Cursors.Default;
        }

        void xmitter__OnLogInfo(string log)
        {
            // Each entry is one line of the form short time, tab, message, CRLF.
            sLog += DateTime.Now.ToShortTimeString() + "\t" + log + "\r\n";
        }
        #region [ Menu Events ]       

        private void buildBatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.WriteFilesWithFormat(string.Empty, "NorreRex.exe -p \"{0}\" -r \"{1}\" -d \"{2}\"", ".bat");
        }

        private void buildShToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.WriteFilesWithFormat("#!/bin/bash", "mono NorreRex.exe -p \"{0}\" -r \"{1}\" -d \"{2}\"", ".sh");           
        }

        /// <summary>
        /// For every device this writes two files to the working directory, each overwriting any
        /// existing file. The file name is the house, room and device names with spaces removed,
        /// followed by On or Off and the extension. Each file holds pre, then the filled command
        /// ending in -O for On or -o for Off. For example, house "My Home", room "Living Room" and
        /// device "Lamp" with ".bat" give MyHomeLivingRoomLampOn.bat with an empty first line.
        /// </summary>
        private void WriteFilesWithFormat(string pre, string format, string extension)
        {
            foreach (House h in Ac.Houses)
            {
                foreach (Room r in h.Rooms)
                {
                    foreach (Device d in r.Devices)
                    {
                        string cmd = string.Format(format, h.Name, r.Name, d.Name) + " -O";                       
                        using (StreamWriter sw = new StreamWriter(h.Name.Replace(" ", string.Empty) + r.Name.Replace(" ", string.Empty) + d.Name.Replace(" ", string.Empty) + "On" + extension))
                        {
                            sw.WriteLine(pre);
                            sw.WriteLine(cmd);
                            sw.Flush();
                            sw.Close();
                        }
                        cmd = string.Format(format, h.Name, r.Name, d.Name) + " -o";
                        using (StreamWriter sw = new StreamWriter(h.Name.Replace(" ", string.Empty) + r.Name.Replace(" ", string.Empty) + d.Name.Replace(" ", string.Empty) + "Off" + extension))
                        {
                            sw.WriteLine(pre);
                            sw.WriteLine(cmd);
                            sw.Flush();
                            sw.Close();
                        }
                    }
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void refreshFromNorreRexcomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAndDoLogin();
        }

        /// <summary>
        /// The email address is pre-filled and the password left blank. Only OK changes the
        /// credentials, re-fetches and saves. A failed fetch empties Houses, so LoadSwitches shows
        /// the alert while the old cache file remains.
        /// </summary>
        private void ShowAndDoLogin()
        {
            _frmLogin dl = new _frmLogin();
            dl.txtEmail.Text = Ac.EmailAddress;
            dl.txtPassword.Text = string.Empty;
            if (dl.ShowDialog() == DialogResult.OK)
            {
                Ac.EmailAddress = dl.txtEmail.Text;
                Ac.Password = dl.txtPassword.Text;
                Ac.ParseConfig(true);
                this.LoadSwitches();
            }
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("NorreRex.example Simple test client - v" + Program.VERSION, "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void commandLineHowtoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.ShowUsage(false);
        }

        /// <summary>
        /// The log is shown once and then cleared, so each view shows only messages since the
        /// previous view.
        /// </summary>
        private void showLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(sLog, "Log");
            sLog = string.Empty;
        }
        #endregion
    }
}
