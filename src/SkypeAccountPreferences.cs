/*
 * Edits the account's avatar, full name, email, homepage and mood, loading the current values from
 * the SktAccount in the constructor. Choosing a new avatar only replaces the picture box image,
 * and nothing reaches the account until Save is clicked. Save re-encodes the image and writes each
 * field through numbered property setters, then closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace ISIM
{
    public class SkypeAccountPreferences : Form
    {
        /// <summary>
        /// The account that is read in the constructor and written on save.
        /// </summary>
        private SkypeKit.SktAccount account;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox avatar;
        private System.Windows.Forms.TextBox fullName;
        private System.Windows.Forms.TextBox email;
        private System.Windows.Forms.TextBox webSite;
        private System.Windows.Forms.TextBox mood;
        private System.Windows.Forms.Button saveBT;
        private System.Windows.Forms.Button changeAvatar;
        private System.Windows.Forms.Label fullNameLabel;
        private System.Windows.Forms.Label emailLabel;
        private System.Windows.Forms.Label webLabel;
        private System.Windows.Forms.Label moodLabel;

        public SkypeAccountPreferences(SkypeKit.SktAccount account)
        {
            InitializeComponent();
            this.account = account;

            this.fullNameLabel.Text = Global.LangManager.Translate("fullName");
            this.moodLabel.Text = Global.LangManager.Translate("mood");
            this.changeAvatar.Text = Global.LangManager.Translate("change");
            this.saveBT.Text = Global.LangManager.Translate("save");

            // An account with no avatar leaves the box empty. The stream stays open because GDI+
            // reads from it for as long as the image lives.
            if (account.P_AVATAR_IMAGE != null && account.P_AVATAR_IMAGE.Length > 0)
                this.avatar.Image = Image.FromStream(new MemoryStream(account.P_AVATAR_IMAGE));
            this.fullName.Text = account.P_FULLNAME;
            this.email.Text = account.P_EMAILS;
            this.webSite.Text = account.P_HOMEPAGE;
            this.mood.Text = account.P_MOOD_TEXT;
        }

        private void saveBT_Click(object sender, EventArgs e)
        {
            // The stream is only filled and sent when an avatar is present.
            MemoryStream avatarStream = new MemoryStream();
            // The avatar is always re-encoded as JPEG, whatever format it was loaded from. With
            // no avatar, none is written.
            if (this.avatar.Image != null)
            {
                this.avatar.Image.Save(avatarStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                this.account.SetBinProperty(37, avatarStream.ToArray());
            }
            // All four text fields are written on every save, whether or not they changed.
            this.account.SetStrProperty(5, this.fullName.Text);
            this.account.SetStrProperty(16, this.email.Text);
            this.account.SetStrProperty(17, this.webSite.Text);
            this.account.SetStrProperty(26, this.mood.Text);
            // Closing by any other route discards the edits, since nothing is written before this
            // point.
            this.Close();
        }

        private void changeAvatar_Click(object sender, EventArgs e)
        {
            OpenFileDialog newAvatar = new OpenFileDialog();
            // The filter limits the picker to these extensions, and Image.FromFile throws if the
            // chosen file is not a readable image.
            newAvatar.Filter = "All Graphics Types|*.bmp;*.jpg;*.jpeg;*.png;*.tif;*.tiff";
            newAvatar.Title = "Choose new avatar image";
            newAvatar.Multiselect = false;
            if (newAvatar.ShowDialog() == DialogResult.OK)
            {
                // Image.FromFile keeps the file locked until the image is disposed, so the one it
                // replaces is disposed.
                Image oldAvatar = this.avatar.Image;
                this.avatar.Image = Image.FromFile(newAvatar.FileName);
                if (oldAvatar != null) oldAvatar.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkypeAccountPreferences));
            this.avatar = new System.Windows.Forms.PictureBox();
            this.fullName = new System.Windows.Forms.TextBox();
            this.email = new System.Windows.Forms.TextBox();
            this.webSite = new System.Windows.Forms.TextBox();
            this.mood = new System.Windows.Forms.TextBox();
            this.saveBT = new System.Windows.Forms.Button();
            this.changeAvatar = new System.Windows.Forms.Button();
            this.fullNameLabel = new System.Windows.Forms.Label();
            this.emailLabel = new System.Windows.Forms.Label();
            this.webLabel = new System.Windows.Forms.Label();
            this.moodLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.avatar)).BeginInit();
            this.SuspendLayout();
            // 
            // avatar
            // 
            this.avatar.Location = new System.Drawing.Point(12, 12);
            this.avatar.Name = "avatar";
            this.avatar.Size = new System.Drawing.Size(145, 122);
            this.avatar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.avatar.TabIndex = 0;
            this.avatar.TabStop = false;
            // 
            // fullName
            // 
            this.fullName.Location = new System.Drawing.Point(176, 29);
            this.fullName.Name = "fullName";
            this.fullName.Size = new System.Drawing.Size(139, 20);
            this.fullName.TabIndex = 1;
            // 
            // email
            // 
            this.email.Location = new System.Drawing.Point(175, 68);
            this.email.Name = "email";
            this.email.Size = new System.Drawing.Size(140, 20);
            this.email.TabIndex = 2;
            // 
            // webSite
            // 
            this.webSite.Location = new System.Drawing.Point(175, 108);
            this.webSite.Name = "webSite";
            this.webSite.Size = new System.Drawing.Size(140, 20);
            this.webSite.TabIndex = 3;
            // 
            // mood
            // 
            this.mood.Location = new System.Drawing.Point(175, 147);
            this.mood.Name = "mood";
            this.mood.Size = new System.Drawing.Size(140, 20);
            this.mood.TabIndex = 4;
            // 
            // saveBT
            // 
            this.saveBT.Location = new System.Drawing.Point(127, 183);
            this.saveBT.Name = "saveBT";
            this.saveBT.Size = new System.Drawing.Size(75, 23);
            this.saveBT.TabIndex = 6;
            this.saveBT.Text = "Uložit";
            this.saveBT.UseVisualStyleBackColor = true;
            this.saveBT.Click += new System.EventHandler(this.saveBT_Click);
            // 
            // changeAvatar
            // 
            this.changeAvatar.Location = new System.Drawing.Point(82, 140);
            this.changeAvatar.Name = "changeAvatar";
            this.changeAvatar.Size = new System.Drawing.Size(75, 23);
            this.changeAvatar.TabIndex = 5;
            this.changeAvatar.Text = "Změnit";
            this.changeAvatar.UseVisualStyleBackColor = true;
            this.changeAvatar.Click += new System.EventHandler(this.changeAvatar_Click);
            // 
            // fullNameLabel
            // 
            this.fullNameLabel.AutoSize = true;
            this.fullNameLabel.Location = new System.Drawing.Point(171, 12);
            this.fullNameLabel.Name = "fullNameLabel";
            this.fullNameLabel.Size = new System.Drawing.Size(59, 13);
            this.fullNameLabel.TabIndex = 7;
            this.fullNameLabel.Text = "Celé jméno";
            // 
            // emailLabel
            // 
            this.emailLabel.AutoSize = true;
            this.emailLabel.Location = new System.Drawing.Point(171, 52);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new System.Drawing.Size(36, 13);
            this.emailLabel.TabIndex = 7;
            this.emailLabel.Text = "E-Mail";
            // 
            // webLabel
            // 
            this.webLabel.AutoSize = true;
            this.webLabel.Location = new System.Drawing.Point(171, 92);
            this.webLabel.Name = "webLabel";
            this.webLabel.Size = new System.Drawing.Size(30, 13);
            this.webLabel.TabIndex = 7;
            this.webLabel.Text = "Web";
            // 
            // moodLabel
            // 
            this.moodLabel.AutoSize = true;
            this.moodLabel.Location = new System.Drawing.Point(171, 131);
            this.moodLabel.Name = "moodLabel";
            this.moodLabel.Size = new System.Drawing.Size(41, 13);
            this.moodLabel.TabIndex = 7;
            this.moodLabel.Text = "Nálada";
            // 
            // SkypeAccountPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(326, 215);
            this.Controls.Add(this.moodLabel);
            this.Controls.Add(this.webLabel);
            this.Controls.Add(this.emailLabel);
            this.Controls.Add(this.fullNameLabel);
            this.Controls.Add(this.changeAvatar);
            this.Controls.Add(this.saveBT);
            this.Controls.Add(this.mood);
            this.Controls.Add(this.webSite);
            this.Controls.Add(this.email);
            this.Controls.Add(this.fullName);
            this.Controls.Add(this.avatar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SkypeAccountPreferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Skype account preferences";
            ((System.ComponentModel.ISupportInitialize)(this.avatar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
