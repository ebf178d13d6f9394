namespace ISIM
{
    partial class ProtocolsForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProtocolsForm));
            this.connectButton = new System.Windows.Forms.Button();
            this.jabberLogo = new System.Windows.Forms.PictureBox();
            this.fbLogo = new System.Windows.Forms.PictureBox();
            this.gtLogo = new System.Windows.Forms.PictureBox();
            this.LoginToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.rememberLoginCheckBox = new System.Windows.Forms.CheckBox();
            this.icqLogo = new System.Windows.Forms.PictureBox();
            this.getFacebookUsername = new System.Windows.Forms.LinkLabel();
            this.icqPassword = new ISIM.TextBoxExtended();
            this.icqUin = new ISIM.TextBoxExtended();
            this.googlePassword = new ISIM.TextBoxExtended();
            this.googleEmail = new ISIM.TextBoxExtended();
            this.facebookPassword = new ISIM.TextBoxExtended();
            this.facebookEmail = new ISIM.TextBoxExtended();
            this.jabberPassword = new ISIM.TextBoxExtended();
            this.jabberName = new ISIM.TextBoxExtended();
            ((System.ComponentModel.ISupportInitialize)(this.jabberLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gtLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icqLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // connectButton
            // 
            this.connectButton.Location = new System.Drawing.Point(148, 289);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(75, 23);
            this.connectButton.TabIndex = 9;
            this.connectButton.Text = "Připoj mě!";
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // jabberLogo
            // 
            this.jabberLogo.Image = ((System.Drawing.Image)(resources.GetObject("jabberLogo.Image")));
            this.jabberLogo.Location = new System.Drawing.Point(22, 14);
            this.jabberLogo.Name = "jabberLogo";
            this.jabberLogo.Size = new System.Drawing.Size(42, 35);
            this.jabberLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.jabberLogo.TabIndex = 7;
            this.jabberLogo.TabStop = false;
            // 
            // fbLogo
            // 
            this.fbLogo.Image = ((System.Drawing.Image)(resources.GetObject("fbLogo.Image")));
            this.fbLogo.Location = new System.Drawing.Point(24, 82);
            this.fbLogo.Name = "fbLogo";
            this.fbLogo.Size = new System.Drawing.Size(40, 40);
            this.fbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.fbLogo.TabIndex = 8;
            this.fbLogo.TabStop = false;
            // 
            // gtLogo
            // 
            this.gtLogo.Image = ((System.Drawing.Image)(resources.GetObject("gtLogo.Image")));
            this.gtLogo.Location = new System.Drawing.Point(24, 154);
            this.gtLogo.Name = "gtLogo";
            this.gtLogo.Size = new System.Drawing.Size(40, 40);
            this.gtLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.gtLogo.TabIndex = 9;
            this.gtLogo.TabStop = false;
            // 
            // rememberLoginCheckBox
            // 
            this.rememberLoginCheckBox.AutoSize = true;
            this.rememberLoginCheckBox.Location = new System.Drawing.Point(24, 293);
            this.rememberLoginCheckBox.Name = "rememberLoginCheckBox";
            this.rememberLoginCheckBox.Size = new System.Drawing.Size(89, 17);
            this.rememberLoginCheckBox.TabIndex = 8;
            this.rememberLoginCheckBox.Text = "Zapamatovat";
            this.rememberLoginCheckBox.UseVisualStyleBackColor = true;
            // 
            // icqLogo
            // 
            this.icqLogo.Image = ((System.Drawing.Image)(resources.GetObject("icqLogo.Image")));
            this.icqLogo.Location = new System.Drawing.Point(22, 221);
            this.icqLogo.Name = "icqLogo";
            this.icqLogo.Size = new System.Drawing.Size(40, 40);
            this.icqLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.icqLogo.TabIndex = 13;
            this.icqLogo.TabStop = false;
            // 
            // getFacebookUsername
            // 
            this.getFacebookUsername.AutoSize = true;
            this.getFacebookUsername.Cursor = System.Windows.Forms.Cursors.Help;
            this.getFacebookUsername.Location = new System.Drawing.Point(82, 64);
            this.getFacebookUsername.Name = "getFacebookUsername";
            this.getFacebookUsername.Size = new System.Drawing.Size(126, 13);
            this.getFacebookUsername.TabIndex = 14;
            this.getFacebookUsername.TabStop = true;
            this.getFacebookUsername.Text = "facebook.com/username";
            this.getFacebookUsername.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.getFacebookUsername_LinkClicked);
            // 
            // icqPassword
            // 
            this.icqPassword.Location = new System.Drawing.Point(83, 245);
            this.icqPassword.Name = "icqPassword";
            this.icqPassword.PlaceHolder = "******";
            this.icqPassword.Size = new System.Drawing.Size(140, 20);
            this.icqPassword.TabIndex = 7;
            this.icqPassword.UseSystemPasswordChar = true;
            // 
            // icqUin
            // 
            this.icqUin.Location = new System.Drawing.Point(83, 219);
            this.icqUin.Name = "icqUin";
            this.icqUin.PlaceHolder = "UIN";
            this.icqUin.Size = new System.Drawing.Size(140, 20);
            this.icqUin.TabIndex = 6;
            this.LoginToolTip.SetToolTip(this.icqUin, "ICQ uin");
            // 
            // googlePassword
            // 
            this.googlePassword.Location = new System.Drawing.Point(85, 178);
            this.googlePassword.Name = "googlePassword";
            this.googlePassword.PlaceHolder = "******";
            this.googlePassword.Size = new System.Drawing.Size(140, 20);
            this.googlePassword.TabIndex = 5;
            this.googlePassword.UseSystemPasswordChar = true;
            // 
            // googleEmail
            // 
            this.googleEmail.Location = new System.Drawing.Point(85, 152);
            this.googleEmail.Name = "googleEmail";
            this.googleEmail.PlaceHolder = "G-Mail";
            this.googleEmail.Size = new System.Drawing.Size(140, 20);
            this.googleEmail.TabIndex = 4;
            this.LoginToolTip.SetToolTip(this.googleEmail, "G-Mail");
            // 
            // facebookPassword
            // 
            this.facebookPassword.Location = new System.Drawing.Point(85, 106);
            this.facebookPassword.Name = "facebookPassword";
            this.facebookPassword.PlaceHolder = "******";
            this.facebookPassword.Size = new System.Drawing.Size(140, 20);
            this.facebookPassword.TabIndex = 3;
            this.facebookPassword.UseSystemPasswordChar = true;
            // 
            // facebookEmail
            // 
            this.facebookEmail.Location = new System.Drawing.Point(85, 80);
            this.facebookEmail.Name = "facebookEmail";
            this.facebookEmail.PlaceHolder = "username";
            this.facebookEmail.Size = new System.Drawing.Size(140, 20);
            this.facebookEmail.TabIndex = 2;
            this.LoginToolTip.SetToolTip(this.facebookEmail, "Facebook ID. facebook.cz/username -> facebook.com/cynetro -> cynetro");
            // 
            // jabberPassword
            // 
            this.jabberPassword.Location = new System.Drawing.Point(85, 35);
            this.jabberPassword.Name = "jabberPassword";
            this.jabberPassword.PlaceHolder = "******";
            this.jabberPassword.Size = new System.Drawing.Size(140, 20);
            this.jabberPassword.TabIndex = 1;
            this.jabberPassword.UseSystemPasswordChar = true;
            // 
            // jabberName
            // 
            this.jabberName.Location = new System.Drawing.Point(85, 9);
            this.jabberName.Name = "jabberName";
            this.jabberName.PlaceHolder = "Jabber name";
            this.jabberName.Size = new System.Drawing.Size(140, 20);
            this.jabberName.TabIndex = 0;
            this.LoginToolTip.SetToolTip(this.jabberName, "Jabber name");
            // 
            // ProtocolsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(235, 324);
            this.Controls.Add(this.getFacebookUsername);
            this.Controls.Add(this.icqLogo);
            this.Controls.Add(this.icqPassword);
            this.Controls.Add(this.icqUin);
            this.Controls.Add(this.rememberLoginCheckBox);
            this.Controls.Add(this.gtLogo);
            this.Controls.Add(this.fbLogo);
            this.Controls.Add(this.jabberLogo);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.googlePassword);
            this.Controls.Add(this.googleEmail);
            this.Controls.Add(this.facebookPassword);
            this.Controls.Add(this.facebookEmail);
            this.Controls.Add(this.jabberPassword);
            this.Controls.Add(this.jabberName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProtocolsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Protocols login";
            ((System.ComponentModel.ISupportInitialize)(this.jabberLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gtLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icqLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TextBoxExtended jabberName;
        private TextBoxExtended jabberPassword;
        private TextBoxExtended facebookEmail;
        private TextBoxExtended facebookPassword;
        private TextBoxExtended googleEmail;
        private TextBoxExtended googlePassword;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.PictureBox jabberLogo;
        private System.Windows.Forms.PictureBox fbLogo;
        private System.Windows.Forms.PictureBox gtLogo;
        private System.Windows.Forms.ToolTip LoginToolTip;
        private System.Windows.Forms.CheckBox rememberLoginCheckBox;
        private System.Windows.Forms.PictureBox icqLogo;
        private TextBoxExtended icqPassword;
        private TextBoxExtended icqUin;
        private System.Windows.Forms.LinkLabel getFacebookUsername;
    }
}
