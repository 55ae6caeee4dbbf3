namespace NorreRex
{
    partial class _frmMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshFromNorreRexcomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buildBatsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buildShToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commandLineHowtoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlDevices = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(426, 24);
            this.menuStrip1.TabIndex = 10;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshFromNorreRexcomToolStripMenuItem,
            this.buildBatsToolStripMenuItem,
            this.buildShToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // refreshFromNorreRexcomToolStripMenuItem
            // 
            this.refreshFromNorreRexcomToolStripMenuItem.Name = "refreshFromNorreRexcomToolStripMenuItem";
            this.refreshFromNorreRexcomToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.refreshFromNorreRexcomToolStripMenuItem.Text = "Refresh From NorreRex.example";
            this.refreshFromNorreRexcomToolStripMenuItem.Click += new System.EventHandler(this.refreshFromNorreRexcomToolStripMenuItem_Click);
            // 
            // buildBatsToolStripMenuItem
            // 
            this.buildBatsToolStripMenuItem.Name = "buildBatsToolStripMenuItem";
            this.buildBatsToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.buildBatsToolStripMenuItem.Text = "Build Bat Files";
            this.buildBatsToolStripMenuItem.Click += new System.EventHandler(this.buildBatsToolStripMenuItem_Click);
            // 
            // buildShToolStripMenuItem
            // 
            this.buildShToolStripMenuItem.Name = "buildShToolStripMenuItem";
            this.buildShToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.buildShToolStripMenuItem.Text = "Build Bash Files";
            this.buildShToolStripMenuItem.Click += new System.EventHandler(this.buildShToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Checked = true;
            this.helpToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commandLineHowtoToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.showLogToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // commandLineHowtoToolStripMenuItem
            // 
            this.commandLineHowtoToolStripMenuItem.Name = "commandLineHowtoToolStripMenuItem";
            this.commandLineHowtoToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.commandLineHowtoToolStripMenuItem.Text = "Command Line Howto";
            this.commandLineHowtoToolStripMenuItem.Click += new System.EventHandler(this.commandLineHowtoToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // showLogToolStripMenuItem
            // 
            this.showLogToolStripMenuItem.Checked = true;
            this.showLogToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showLogToolStripMenuItem.Name = "showLogToolStripMenuItem";
            this.showLogToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.showLogToolStripMenuItem.Text = "Show Log";
            this.showLogToolStripMenuItem.Click += new System.EventHandler(this.showLogToolStripMenuItem_Click);
            // 
            // pnlDevices
            // 
            this.pnlDevices.AutoScroll = true;
            this.pnlDevices.AutoScrollMargin = new System.Drawing.Size(0, 10);
            this.pnlDevices.BackColor = System.Drawing.Color.White;
            this.pnlDevices.BackgroundImage = global::NorreRex.Properties.Resources.BlueGradHorizUp;
            this.pnlDevices.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDevices.Location = new System.Drawing.Point(1, 1);
            this.pnlDevices.Name = "pnlDevices";
            this.pnlDevices.Size = new System.Drawing.Size(424, 321);
            this.pnlDevices.TabIndex = 13;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gray;
            this.panel1.Controls.Add(this.pnlDevices);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(426, 323);
            this.panel1.TabIndex = 14;
            // 
            // _frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 347);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "_frmMain";
            this.Text = "NorreRex";
            this.Load += new System.EventHandler(this._frmMain_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshFromNorreRexcomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buildBatsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buildShToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commandLineHowtoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLogToolStripMenuItem;
        private System.Windows.Forms.Panel pnlDevices;
        private System.Windows.Forms.Panel panel1;
    }
}
