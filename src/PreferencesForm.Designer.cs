namespace ISIM
{
    partial class PreferencesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.XmppTab = new System.Windows.Forms.TabPage();
            this.loginFormXmpp = new ISIM.LoginFormXmpp();
            this.FacebookTab = new System.Windows.Forms.TabPage();
            this.GoogleTalkTab = new System.Windows.Forms.TabPage();
            this.IcqTab = new System.Windows.Forms.TabPage();
            this.tabStartup = new System.Windows.Forms.TabPage();
            this.groupBoxStartupOptions = new System.Windows.Forms.GroupBox();
            this.AutoConnectChBox = new System.Windows.Forms.CheckBox();
            this.AutoConnectOnStartUpLbl = new System.Windows.Forms.Label();
            this.AutoStartupChBox = new System.Windows.Forms.CheckBox();
            this.StartupWithWindowsLbl = new System.Windows.Forms.Label();
            this.tabLang = new System.Windows.Forms.TabPage();
            this.LangComboBox = new System.Windows.Forms.ComboBox();
            this.groupBoxFont = new System.Windows.Forms.GroupBox();
            this.FontNameLbl = new System.Windows.Forms.Label();
            this.FontSizeLbl = new System.Windows.Forms.Label();
            this.FontBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.XmppTab.SuspendLayout();
            this.tabStartup.SuspendLayout();
            this.groupBoxStartupOptions.SuspendLayout();
            this.tabLang.SuspendLayout();
            this.groupBoxFont.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.XmppTab);
            this.tabControl.Controls.Add(this.FacebookTab);
            this.tabControl.Controls.Add(this.GoogleTalkTab);
            this.tabControl.Controls.Add(this.IcqTab);
            this.tabControl.Controls.Add(this.tabStartup);
            this.tabControl.Controls.Add(this.tabLang);
            this.tabControl.Location = new System.Drawing.Point(8, 8);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(384, 190);
            this.tabControl.TabIndex = 0;
            // 
            // XmppTab
            // 
            this.XmppTab.Controls.Add(this.loginFormXmpp);
            this.XmppTab.Name = "XmppTab";
            this.XmppTab.Padding = new System.Windows.Forms.Padding(3);
            this.XmppTab.TabIndex = 0;
            // 
            // loginFormXmpp
            // 
            this.loginFormXmpp.Location = new System.Drawing.Point(6, 6);
            this.loginFormXmpp.Name = "loginFormXmpp";
            this.loginFormXmpp.TabIndex = 0;
            // 
            // FacebookTab
            // 
            this.FacebookTab.Name = "FacebookTab";
            this.FacebookTab.TabIndex = 1;
            // 
            // GoogleTalkTab
            // 
            this.GoogleTalkTab.Name = "GoogleTalkTab";
            this.GoogleTalkTab.TabIndex = 2;
            // 
            // IcqTab
            // 
            this.IcqTab.Name = "IcqTab";
            this.IcqTab.TabIndex = 3;
            // 
            // tabStartup
            // 
            this.tabStartup.Controls.Add(this.groupBoxStartupOptions);
            this.tabStartup.Name = "tabStartup";
            this.tabStartup.Padding = new System.Windows.Forms.Padding(3);
            this.tabStartup.TabIndex = 4;
            this.tabStartup.Text = "startup";
            // 
            // groupBoxStartupOptions
            // 
            this.groupBoxStartupOptions.Controls.Add(this.AutoConnectChBox);
            this.groupBoxStartupOptions.Controls.Add(this.AutoConnectOnStartUpLbl);
            this.groupBoxStartupOptions.Controls.Add(this.AutoStartupChBox);
            this.groupBoxStartupOptions.Controls.Add(this.StartupWithWindowsLbl);
            this.groupBoxStartupOptions.Location = new System.Drawing.Point(6, 6);
            this.groupBoxStartupOptions.Name = "groupBoxStartupOptions";
            this.groupBoxStartupOptions.Size = new System.Drawing.Size(362, 100);
            this.groupBoxStartupOptions.TabIndex = 0;
            this.groupBoxStartupOptions.TabStop = false;
            this.groupBoxStartupOptions.Text = "startupOptions";
            // 
            // AutoConnectChBox
            // 
            this.AutoConnectChBox.AutoSize = true;
            this.AutoConnectChBox.Location = new System.Drawing.Point(10, 22);
            this.AutoConnectChBox.Name = "AutoConnectChBox";
            this.AutoConnectChBox.TabIndex = 0;
            this.AutoConnectChBox.Text = "autoConnect";
            // 
            // AutoConnectOnStartUpLbl
            // 
            this.AutoConnectOnStartUpLbl.AutoSize = true;
            this.AutoConnectOnStartUpLbl.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AutoConnectOnStartUpLbl.Location = new System.Drawing.Point(28, 42);
            this.AutoConnectOnStartUpLbl.Name = "AutoConnectOnStartUpLbl";
            this.AutoConnectOnStartUpLbl.Text = "Jabber, Facebook, Google Talk, ICQ";
            // 
            // AutoStartupChBox
            // 
            this.AutoStartupChBox.AutoSize = true;
            this.AutoStartupChBox.Location = new System.Drawing.Point(10, 60);
            this.AutoStartupChBox.Name = "AutoStartupChBox";
            this.AutoStartupChBox.TabIndex = 1;
            this.AutoStartupChBox.Text = "runOnStartUp";
            // 
            // StartupWithWindowsLbl
            // 
            this.StartupWithWindowsLbl.AutoSize = true;
            this.StartupWithWindowsLbl.ForeColor = System.Drawing.SystemColors.GrayText;
            this.StartupWithWindowsLbl.Location = new System.Drawing.Point(28, 80);
            this.StartupWithWindowsLbl.Name = "StartupWithWindowsLbl";
            this.StartupWithWindowsLbl.Text = "Windows";
            // 
            // tabLang
            // 
            this.tabLang.Controls.Add(this.LangComboBox);
            this.tabLang.Controls.Add(this.groupBoxFont);
            this.tabLang.Name = "tabLang";
            this.tabLang.Padding = new System.Windows.Forms.Padding(3);
            this.tabLang.TabIndex = 5;
            this.tabLang.Text = "language";
            // 
            // LangComboBox
            // 
            this.LangComboBox.Location = new System.Drawing.Point(6, 8);
            this.LangComboBox.Name = "LangComboBox";
            this.LangComboBox.Size = new System.Drawing.Size(120, 21);
            this.LangComboBox.TabIndex = 0;
            // 
            // groupBoxFont
            // 
            this.groupBoxFont.Controls.Add(this.FontNameLbl);
            this.groupBoxFont.Controls.Add(this.FontSizeLbl);
            this.groupBoxFont.Controls.Add(this.FontBtn);
            this.groupBoxFont.Location = new System.Drawing.Point(6, 40);
            this.groupBoxFont.Name = "groupBoxFont";
            this.groupBoxFont.Size = new System.Drawing.Size(362, 56);
            this.groupBoxFont.TabIndex = 1;
            this.groupBoxFont.TabStop = false;
            this.groupBoxFont.Text = "font";
            // 
            // FontNameLbl
            // 
            this.FontNameLbl.AutoSize = true;
            this.FontNameLbl.Location = new System.Drawing.Point(10, 24);
            this.FontNameLbl.Name = "FontNameLbl";
            // 
            // FontSizeLbl
            // 
            this.FontSizeLbl.AutoSize = true;
            this.FontSizeLbl.Location = new System.Drawing.Point(180, 24);
            this.FontSizeLbl.Name = "FontSizeLbl";
            // 
            // FontBtn
            // 
            this.FontBtn.Location = new System.Drawing.Point(280, 19);
            this.FontBtn.Name = "FontBtn";
            this.FontBtn.Size = new System.Drawing.Size(75, 23);
            this.FontBtn.TabIndex = 0;
            this.FontBtn.Text = "...";
            this.FontBtn.Click += new System.EventHandler(this.FontBtnClick);
            // 
            // OkBtn
            // 
            this.OkBtn.Location = new System.Drawing.Point(236, 206);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 1;
            this.OkBtn.Text = "ok";
            this.OkBtn.Click += new System.EventHandler(this.OkBtnClick);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Location = new System.Drawing.Point(317, 206);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "cancel";
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtnClick);
            // 
            // PreferencesForm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 237);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "preferences";
            this.Load += new System.EventHandler(this.PreferencesFormLoad);
            this.tabControl.ResumeLayout(false);
            this.XmppTab.ResumeLayout(false);
            this.tabStartup.ResumeLayout(false);
            this.groupBoxStartupOptions.ResumeLayout(false);
            this.groupBoxStartupOptions.PerformLayout();
            this.tabLang.ResumeLayout(false);
            this.groupBoxFont.ResumeLayout(false);
            this.groupBoxFont.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage XmppTab;
        private ISIM.LoginFormXmpp loginFormXmpp;
        private System.Windows.Forms.TabPage FacebookTab;
        private System.Windows.Forms.TabPage GoogleTalkTab;
        private System.Windows.Forms.TabPage IcqTab;
        private System.Windows.Forms.TabPage tabStartup;
        private System.Windows.Forms.GroupBox groupBoxStartupOptions;
        private System.Windows.Forms.CheckBox AutoConnectChBox;
        private System.Windows.Forms.Label AutoConnectOnStartUpLbl;
        private System.Windows.Forms.CheckBox AutoStartupChBox;
        private System.Windows.Forms.Label StartupWithWindowsLbl;
        private System.Windows.Forms.TabPage tabLang;
        private System.Windows.Forms.ComboBox LangComboBox;
        private System.Windows.Forms.GroupBox groupBoxFont;
        private System.Windows.Forms.Label FontNameLbl;
        private System.Windows.Forms.Label FontSizeLbl;
        private System.Windows.Forms.Button FontBtn;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
