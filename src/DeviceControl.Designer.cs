namespace NorreRex
{
    partial class DeviceControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblProperty = new System.Windows.Forms.Label();
            this.lblRoom = new System.Windows.Forms.Label();
            this.lblDevice = new System.Windows.Forms.Label();
            this.cmdOn = new System.Windows.Forms.Button();
            this.cmdOff = new System.Windows.Forms.Button();
            this.cmdRun = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProperty
            // 
            this.lblProperty.AutoEllipsis = true;
            this.lblProperty.Location = new System.Drawing.Point(7, 11);
            this.lblProperty.Name = "lblProperty";
            this.lblProperty.Size = new System.Drawing.Size(59, 14);
            this.lblProperty.TabIndex = 0;
            this.lblProperty.Text = "#########";
            // 
            // lblRoom
            // 
            this.lblRoom.AutoEllipsis = true;
            this.lblRoom.Location = new System.Drawing.Point(72, 11);
            this.lblRoom.Name = "lblRoom";
            this.lblRoom.Size = new System.Drawing.Size(103, 14);
            this.lblRoom.TabIndex = 1;
            this.lblRoom.Text = "#########";
            // 
            // lblDevice
            // 
            this.lblDevice.AutoEllipsis = true;
            this.lblDevice.Location = new System.Drawing.Point(181, 11);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(71, 14);
            this.lblDevice.TabIndex = 2;
            this.lblDevice.Text = "#########";
            // 
            // cmdOn
            // 
            this.cmdOn.BackColor = System.Drawing.Color.Honeydew;
            this.cmdOn.Location = new System.Drawing.Point(261, 7);
            this.cmdOn.Name = "cmdOn";
            this.cmdOn.Size = new System.Drawing.Size(42, 21);
            this.cmdOn.TabIndex = 3;
            this.cmdOn.Text = "&On";
            this.cmdOn.UseVisualStyleBackColor = false;
            this.cmdOn.Click += new System.EventHandler(this.cmdOn_Click);
            // 
            // cmdOff
            // 
            this.cmdOff.BackColor = System.Drawing.Color.MistyRose;
            this.cmdOff.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmdOff.Location = new System.Drawing.Point(302, 7);
            this.cmdOff.Name = "cmdOff";
            this.cmdOff.Size = new System.Drawing.Size(42, 21);
            this.cmdOff.TabIndex = 4;
            this.cmdOff.Text = "O&ff";
            this.cmdOff.UseVisualStyleBackColor = false;
            this.cmdOff.Click += new System.EventHandler(this.cmdOff_Click);
            // 
            // cmdRun
            // 
            this.cmdRun.BackColor = System.Drawing.Color.Thistle;
            this.cmdRun.Location = new System.Drawing.Point(261, 7);
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.Size = new System.Drawing.Size(83, 21);
            this.cmdRun.TabIndex = 5;
            this.cmdRun.Text = "&Activate";
            this.cmdRun.UseVisualStyleBackColor = false;
            this.cmdRun.Visible = false;
            this.cmdRun.Click += new System.EventHandler(this.cmdRun_Click);
            // 
            // DeviceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.cmdRun);
            this.Controls.Add(this.cmdOff);
            this.Controls.Add(this.cmdOn);
            this.Controls.Add(this.lblDevice);
            this.Controls.Add(this.lblRoom);
            this.Controls.Add(this.lblProperty);
            this.Name = "DeviceControl";
            this.Size = new System.Drawing.Size(347, 30);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblProperty;
        private System.Windows.Forms.Label lblRoom;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.Button cmdOn;
        private System.Windows.Forms.Button cmdOff;
        private System.Windows.Forms.Button cmdRun;
    }
}
