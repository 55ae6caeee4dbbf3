/*
 * A single row that shows either a scene (a Macro) or one Device. Assigning either property fills
 * the three labels and sets whether cmdRun is visible. The designer places cmdRun at the same spot
 * as On and Off and makes it wide enough to cover both, so a visible cmdRun hides them. Each
 * button calls the bound object's action and shows an error box when that action returns false.
 */
using System;
using System.Windows.Forms;
using NorreRex.Properties;


namespace NorreRex
{
    public partial class DeviceControl : UserControl
    {
        public DeviceControl()
        {
            InitializeComponent();
        }

        private Device device;
        private Macro macro;

        /// <summary>
        /// macro.Property must be set, or this setter throws. The room label is given a fixed text
        /// because a scene has no room.
        /// </summary>
        public Macro Macro
        {
            get { return macro; }
            set
            {
                macro = value;
                this.cmdRun.Visible = true;
                this.lblProperty.Text = macro.Property.Name;
                this.lblRoom.Text = "Scene";
                this.lblDevice.Text = macro.Name;
            }
        }

        /// <summary>
        /// device.Room and Room.House must both be set, or building the labels throws a
        /// NullReferenceException.
        /// </summary>
        public Device Device
        {
            set
            {
                device = value;
                this.cmdRun.Visible = false;                
                this.lblProperty.Text = device.Room.House.Name;
                this.lblRoom.Text = device.Room.Name;
                this.lblDevice.Text = device.Name;                
            }
            get
            {
                return device;
            }
        }
        

        /// <summary>
        /// This assumes Device was assigned. On a Macro row these buttons are hidden under cmdRun,
        /// and device would be null.
        /// </summary>
        private void cmdOn_Click(object sender, EventArgs e)
        {
            if (!device.SwitchOn())
            {
                MessageBox.Show(Resources.ControlError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);  
            }
        }

        private void cmdOff_Click(object sender, EventArgs e)
        {
            if (! device.SwitchOff())
            {
                MessageBox.Show(Resources.ControlError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                  
            }
        }

        /// <summary>
        /// Run blocks this handler for about 100 ms per action, so the UI freezes while a scene
        /// plays.
        /// </summary>
        private void cmdRun_Click(object sender, EventArgs e)
        {
            if (!this.Macro.Run())
            {
                MessageBox.Show(Resources.ControlError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);  
            }
        }
    }
}
