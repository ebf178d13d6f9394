/*
 * Pops up for an incoming call from one contact, starts the ring sound, and offers answer and
 * decline buttons that pass the contact to Global.ISIMFunctions and then close the window. On Load
 * the dialog adds itself to incommingCallDialogList under the conversation identity. On
 * FormClosing it removes itself and stops the sound, so every way of closing ends the ringing.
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
    public class IncommingCallDialog : Form
    {
        private string callId;
        private ISIMContact contact;
        private SktConversation conversation;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button answerCallBut;
        private System.Windows.Forms.Button declineCallBut;

        public IncommingCallDialog(ISIMContact contact)
        {
            InitializeComponent();
            // Without the title-bar close button, the user has to answer or decline.
            this.ControlBox = false;
            this.contact = contact;
            // Relies on contactObject being a SkypeContact.ContactObject, because any other type
            // makes the as cast null and the member access throw. That getter opens a conversation
            // when none was stored.
            this.conversation = (this.contact.contactObject as SkypeContact.ContactObject).conversation;
            // The icons load from a graphics folder under Global.appRunPath, and the Bitmap
            // constructor throws if a file is missing.
            Bitmap startCallIcon = new Bitmap( Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "startCallIcon.png");
            Bitmap dropCallIcon = new Bitmap( Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "dropCallIcon.png");
            // Clearing the text leaves only the icon on each button.
            this.answerCallBut.Text = "";
            this.answerCallBut.Image = startCallIcon;
            this.declineCallBut.Text = "";
            this.declineCallBut.Image = dropCallIcon;
            this.Text = Global.Converter.GetRenamedContactName(contact);
            // The conversation identity is the key this dialog is registered and unregistered
            // under.
            this.callId = this.conversation.P_IDENTITY;
            Global.ISIMFunctions.PlaySound(Global.ISIMFunctions.Sounds.incommingCall, true);
        }

        #region Events
        private void answerCallBut_Click(object sender, EventArgs e)
        {
            Global.ISIMFunctions.AnswerCall(this.contact);
            // Close raises FormClosing, which stops the ring sound and unregisters the dialog.
            this.Close();
        }

        private void declineCallBut_Click(object sender, EventArgs e)
        {
            Global.ISIMFunctions.EndCall(this.contact);
            this.Close();
        }

        private void IncommingCallDialog_Load(object sender, EventArgs e)
        {
            Global.OpenForms.incommingCallDialogList.Add(this.callId, this);
        }

        private void IncommingCallDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            Global.ISIMFunctions.StopSound();
            Global.OpenForms.incommingCallDialogList.Remove(this.callId);
        }
        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncommingCallDialog));
            this.answerCallBut = new System.Windows.Forms.Button();
            this.declineCallBut = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // answerCallBut
            // 
            this.answerCallBut.Location = new System.Drawing.Point(19, 13);
            this.answerCallBut.Name = "answerCallBut";
            this.answerCallBut.Size = new System.Drawing.Size(75, 50);
            this.answerCallBut.TabIndex = 0;
            this.answerCallBut.Text = "Answer";
            this.answerCallBut.UseVisualStyleBackColor = true;
            this.answerCallBut.Click += new System.EventHandler(this.answerCallBut_Click);
            // 
            // declineCallBut
            // 
            this.declineCallBut.Location = new System.Drawing.Point(125, 13);
            this.declineCallBut.Name = "declineCallBut";
            this.declineCallBut.Size = new System.Drawing.Size(75, 50);
            this.declineCallBut.TabIndex = 1;
            this.declineCallBut.Text = "Decline";
            this.declineCallBut.UseVisualStyleBackColor = true;
            this.declineCallBut.Click += new System.EventHandler(this.declineCallBut_Click);
            // 
            // IncommingCallDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(221, 77);
            this.Controls.Add(this.declineCallBut);
            this.Controls.Add(this.answerCallBut);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IncommingCallDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IncomingCall";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IncommingCallDialog_FormClosing);
            this.Load += new System.EventHandler(this.IncommingCallDialog_Load);
            this.ResumeLayout(false);
        }
    }
}
