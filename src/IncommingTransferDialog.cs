/*
 * Lists the files a contact is offering, each checked by default, and lets the user accept the
 * checked ones into a chosen folder or cancel them all. Save asks for a folder, accepts each
 * checked file at a path from GetTargetPath and cancels every other file. Cancel cancels all of
 * them and closes any open progress dialog for them. Both actions post a chat message to the
 * contact and close the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SkypeKit;

namespace ISIM
{
    public class IncommingTransferDialog : Form
    {
        private ISIMContact contact;
        private SktConversation conversation;
        private SktTransfer.List files;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.CheckedListBox filesListBox;

        public IncommingTransferDialog(ISIMContact contact, SktTransfer.List files)
        {
            InitializeComponent();

            this.saveButton.Text = Global.LangManager.Translate("save");
            this.cancelButton.Text = Global.LangManager.Translate("cancel");

            this.contact = contact;
            this.conversation = (this.contact.contactObject as SkypeContact.ContactObject).conversation;
            this.files = files;
            this.Text = Global.LangManager.Translate("incommingFiles") + ": " +Global.Converter.GetRenamedContactName(contact);
            for (int i = 0; i < this.files.Count; i++)
            {
                // List box item i stands for files[i], and saveButton_Click relies on this when it
                // reads GetItemChecked(i).
                this.filesListBox.Items.Add((this.files[i].P_FILENAME + "( " + Global.Converter.FormatSize(long.Parse(files[i].P_FILESIZE)) + " )"), true);
            }
            
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.files.Count; i++)
            {
                // The key must match the one the FileTransferringDialog was registered under, or
                // its window stays open.
                string transferId = files[i].P_PARTNER_HANDLE + files[i].P_FILENAME + files[i].P_CONVO_ID;
                files[i].Cancel();
                if (Global.OpenForms.fileTransferringDialogList.ContainsKey(transferId))
                {
                    // Invoke runs Close on the thread that owns that dialog, and the list is read
                    // again inside the delegate.
                    Global.OpenForms.fileTransferringDialogList[transferId].Invoke((MethodInvoker)delegate()
                    {
                        Global.OpenForms.fileTransferringDialogList[transferId].Close();
                    });
                }
            }
            Global.ISIMFunctions.AddChatMessage(this.contact, Global.LangManager.Translate("filesTransferCanceled"), DateTime.Now, Global.ISIM);
            this.Close();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog saveDir = new FolderBrowserDialog();
            saveDir.RootFolder = Environment.SpecialFolder.Desktop;
            // Dismissing the folder picker leaves every transfer pending and this dialog open.
            if (saveDir.ShowDialog() == DialogResult.OK)
            {
                string transferingFilesName = "";
                for (int i = 0; i < this.files.Count; i++)
                {
                    string targetPath = GetTargetPath(saveDir.SelectedPath, files[i].P_FILENAME);
                    // Each file is either accepted or cancelled. A file that is unchecked, or
                    // whose name gives no usable path, is cancelled.
                    if (this.filesListBox.GetItemChecked(i) && targetPath != null)
                    {
                        files[i].Accept(targetPath);
                        // Each accepted file adds a line such as "a.txt( size )" to the chat
                        // message.
                        transferingFilesName += files[i].P_FILENAME + "( " + Global.Converter.FormatSize(long.Parse(files[i].P_FILESIZE)) + " )" + Environment.NewLine;
                    }
                    else
                    {
                        files[i].Cancel();
                    }
                }
                Global.ISIMFunctions.AddChatMessage(this.contact, Global.LangManager.Translate("transferingFiles") + ":\n" + transferingFilesName, DateTime.Now, Global.ISIM);
                this.Close();
            }
        }

        /// <summary>
        /// Keeps only the part of the offered name after its last directory or volume separator, so
        /// the file lands directly in the chosen folder. For example, "x\y\c.txt" becomes "c.txt".
        /// With no separator, LastIndexOfAny returns -1 and the whole name is kept. A null name, or
        /// one made only of dots and spaces such as "..", returns null.
        /// </summary>
        private static string GetTargetPath(string folder, string fileName)
        {
            if (fileName == null) return null;
            string name = fileName.Substring(fileName.LastIndexOfAny(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar, Path.VolumeSeparatorChar }) + 1);
            if (name.Trim('.', ' ').Length == 0) return null;
            return folder + Path.DirectorySeparatorChar + name;
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so CheckedItems still holds the item being
        /// unchecked. A count of 1 means the last checked file is being cleared, and Save is
        /// disabled. Checking any item enables it again.
        /// </summary>
        private void filesListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Unchecked)
            {
                if (this.filesListBox.CheckedItems.Count == 1)
                {
                    saveButton.Enabled = false;
                }
            }
            else
            {
                saveButton.Enabled = true;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncommingTransferDialog));
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.filesListBox = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(294, 12);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 54);
            this.saveButton.TabIndex = 0;
            this.saveButton.Text = "Uložit";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(294, 95);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 28);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Zrušit";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // filesListBox
            // 
            this.filesListBox.CheckOnClick = true;
            this.filesListBox.FormattingEnabled = true;
            this.filesListBox.HorizontalScrollbar = true;
            this.filesListBox.Location = new System.Drawing.Point(0, 0);
            this.filesListBox.Name = "filesListBox";
            this.filesListBox.Size = new System.Drawing.Size(282, 139);
            this.filesListBox.TabIndex = 3;
            this.filesListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.filesListBox_ItemCheck);
            // 
            // IncommingTransferDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(379, 139);
            this.ControlBox = false;
            this.Controls.Add(this.filesListBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IncommingTransferDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transfer dialog";
            this.ResumeLayout(false);
        }
    }
}
