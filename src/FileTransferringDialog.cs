/*
 * Shows the progress of one file transfer in a small window and lets the user cancel it, open the
 * received file, or show it in Explorer. The constructor fills the labels from the SktTransfer.
 * Code outside this class calls UpdateTransferProgress to refresh the bar and labels from that
 * same object. On Load the dialog adds itself to Global.OpenForms.fileTransferringDialogList under
 * its transfer id, and it removes itself on FormClosing, so other code can find it by that id to
 * update or close it. Once the cancel button is disabled, by cancelling or by completion, further
 * updates are ignored.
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
    public class FileTransferringDialog : Form
    {
        /// <summary>
        /// Key under which this dialog is listed in Global.OpenForms.fileTransferringDialogList
        /// while it is open.
        /// </summary>
        private string transferId;
        private SktTransfer transferInfo;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar transferProgress;
        private System.Windows.Forms.Label fileNameLabel;
        private System.Windows.Forms.Label fileSizeLabel;
        private System.Windows.Forms.Button cancelTransferButton;
        private System.Windows.Forms.Label transferStatusLabel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button openDir;
        private System.Windows.Forms.Button openFile;

        public FileTransferringDialog(string transferId, SktTransfer transferInfo)
        {
            InitializeComponent();

            this.cancelTransferButton.Text = Global.LangManager.Translate("cancel");
            this.closeButton.Text = Global.LangManager.Translate("close");
            this.openDir.Text = Global.LangManager.Translate("directory");
            this.openFile.Text = Global.LangManager.Translate("open");
            
            this.transferId = transferId;
            this.transferInfo = transferInfo;
            this.Text = Global.Converter.GetRenamedContactName(transferInfo.P_PARTNER_HANDLE, transferInfo.P_PARTNER_DISPNAME);
            this.fileNameLabel.Text = transferInfo.P_FILENAME;
            // P_FILESIZE is a string, and long.Parse throws FormatException if it is not a whole
            // number.
            this.fileSizeLabel.Text = Global.Converter.FormatSize(long.Parse(transferInfo.P_FILESIZE));
            this.transferStatusLabel.Text = transferInfo.P_STATUS.ToString();
        }

        public void UpdateTransferProgress()
        {
            // A disabled cancel button marks a transfer that was cancelled or completed, so
            // returning here keeps its final status and 100% bar from being overwritten.
            if (!this.cancelTransferButton.Enabled) return;

            // Float division gives the share done, e.g. 512 of 2048 bytes gives 0.25 * 100 = 25.
            int percentages = (int)((float.Parse(this.transferInfo.P_BYTESTRANSFERRED) / float.Parse(this.transferInfo.P_FILESIZE)) * 100f);
            
            // Assigning a value outside the ProgressBar's default 0 to 100 range would throw, so
            // the percentage is clamped.
            if (percentages > 100)
                percentages = 100;
            else if (percentages < 0) percentages = 0;

            // Completion forces 100 whatever the byte counts say, enables opening the file, and
            // disables cancel so later calls return early.
            if (this.transferInfo.P_STATUS == SktTransfer.STATUS.COMPLETED)
            {
                percentages = 100;
                this.cancelTransferButton.Enabled = false;
                this.openFile.Enabled = true;
            }
            this.transferProgress.Value = percentages;
            // Builds "transferred/total (rate/s )" from sizes formatted by
            // Global.Converter.FormatSize.
            this.fileSizeLabel.Text = Global.Converter.FormatSize(long.Parse(this.transferInfo.P_BYTESTRANSFERRED)) + "/" + Global.Converter.FormatSize(long.Parse(this.transferInfo.P_FILESIZE)) + " (" + Global.Converter.FormatSize(this.transferInfo.P_BYTESPERSECOND) + "/s )";
            this.transferStatusLabel.Text = this.transferInfo.P_STATUS.ToString();
        }

        private void FileTransferringDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            Global.OpenForms.fileTransferringDialogList.Remove(this.transferId);
        }

        private void FileTransferringDialog_Load(object sender, EventArgs e)
        {
            Global.OpenForms.fileTransferringDialogList.Add(this.transferId, this);
        }

        private void cancelTransferButton_Click(object sender, EventArgs e)
        {
            this.transferInfo.Cancel();
            // The label is set straight to CANCELLED instead of being read back from the transfer
            // after Cancel.
            this.transferStatusLabel.Text = SktTransfer.STATUS.CANCELLED.ToString();
            this.cancelTransferButton.Enabled = false;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void openDir_Click(object sender, EventArgs e)
        {
            // The /Select switch opens the containing folder with the file highlighted. The quotes
            // keep paths with spaces as one argument.
            string argument = string.Format("/Select, \"{0}\"", this.transferInfo.P_FILEPATH);
            System.Diagnostics.ProcessStartInfo fileExplorer = new System.Diagnostics.ProcessStartInfo("explorer.exe", argument);
            System.Diagnostics.Process.Start(fileExplorer);
        }

        private void openFile_Click(object sender, EventArgs e)
        {
            // Starting a file path opens it in the program associated with its type.
            System.Diagnostics.Process.Start(this.transferInfo.P_FILEPATH);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: openFile starts disabled until the transfer completes, and ControlBox
        /// is false, so the window has no title-bar close button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTransferringDialog));
            this.transferProgress = new System.Windows.Forms.ProgressBar();
            this.fileNameLabel = new System.Windows.Forms.Label();
            this.fileSizeLabel = new System.Windows.Forms.Label();
            this.cancelTransferButton = new System.Windows.Forms.Button();
            this.transferStatusLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.openDir = new System.Windows.Forms.Button();
            this.openFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // transferProgress
            // 
            this.transferProgress.Location = new System.Drawing.Point(4, 62);
            this.transferProgress.Name = "transferProgress";
            this.transferProgress.Size = new System.Drawing.Size(313, 35);
            this.transferProgress.TabIndex = 0;
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.Location = new System.Drawing.Point(0, 3);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(316, 24);
            this.fileNameLabel.TabIndex = 1;
            this.fileNameLabel.Text = "fileName";
            // 
            // fileSizeLabel
            // 
            this.fileSizeLabel.Location = new System.Drawing.Point(0, 34);
            this.fileSizeLabel.Name = "fileSizeLabel";
            this.fileSizeLabel.Size = new System.Drawing.Size(316, 26);
            this.fileSizeLabel.TabIndex = 2;
            this.fileSizeLabel.Text = "fileSize";
            // 
            // cancelTransferButton
            // 
            this.cancelTransferButton.Location = new System.Drawing.Point(242, 99);
            this.cancelTransferButton.Name = "cancelTransferButton";
            this.cancelTransferButton.Size = new System.Drawing.Size(75, 23);
            this.cancelTransferButton.TabIndex = 5;
            this.cancelTransferButton.Text = "Zrušit";
            this.cancelTransferButton.UseVisualStyleBackColor = true;
            this.cancelTransferButton.Click += new System.EventHandler(this.cancelTransferButton_Click);
            // 
            // transferStatusLabel
            // 
            this.transferStatusLabel.AutoSize = true;
            this.transferStatusLabel.Location = new System.Drawing.Point(3, 104);
            this.transferStatusLabel.Name = "transferStatusLabel";
            this.transferStatusLabel.Size = new System.Drawing.Size(72, 13);
            this.transferStatusLabel.TabIndex = 4;
            this.transferStatusLabel.Text = "transferStatus";
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(242, 125);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Zavřit";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // openDir
            // 
            this.openDir.Location = new System.Drawing.Point(161, 125);
            this.openDir.Name = "openDir";
            this.openDir.Size = new System.Drawing.Size(75, 23);
            this.openDir.TabIndex = 6;
            this.openDir.Text = "Složka";
            this.openDir.UseVisualStyleBackColor = true;
            this.openDir.Click += new System.EventHandler(this.openDir_Click);
            // 
            // openFile
            // 
            this.openFile.Enabled = false;
            this.openFile.Location = new System.Drawing.Point(80, 125);
            this.openFile.Name = "openFile";
            this.openFile.Size = new System.Drawing.Size(75, 23);
            this.openFile.TabIndex = 7;
            this.openFile.Text = "Otevřít";
            this.openFile.UseVisualStyleBackColor = true;
            this.openFile.Click += new System.EventHandler(this.openFile_Click);
            // 
            // FileTransferringDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 151);
            this.ControlBox = false;
            this.Controls.Add(this.openFile);
            this.Controls.Add(this.openDir);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.transferStatusLabel);
            this.Controls.Add(this.cancelTransferButton);
            this.Controls.Add(this.fileSizeLabel);
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.transferProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileTransferringDialog";
            this.Text = "File Transfer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FileTransferringDialog_FormClosing);
            this.Load += new System.EventHandler(this.FileTransferringDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
