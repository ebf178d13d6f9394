/*
 * Hosts one ChatTabs control that fills the window. It opens with the given contact's tab
 * selected, and it clears Global.OpenForms.chatForm when it closes.
 */
using System;
using System.Windows.Forms;

namespace ISIM
{
    /// <summary>
    /// The chat window: one tab per contact. Global.OpenForms.chatForm holds it while it is open.
    /// </summary>
    public class ChatForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        public ChatTabs chatTabs;

        public ChatForm(ISIMContact contact)
        {
            InitializeComponent();
            // InitializeComponent must run first because it creates chatTabs. Passing true selects
            // the tab, and ChatTabs.OnSelectedIndexChanged then marks its messages read and sets
            // this window's title.
            chatTabs.AddTab(contact, true);
        }

        private void ChatForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Global.OpenForms.chatForm = null;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChatForm));
            this.chatTabs = new ISIM.ChatTabs();
            this.SuspendLayout();
            // 
            // chatTabs
            // 
            this.chatTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chatTabs.Location = new System.Drawing.Point(0, 0);
            this.chatTabs.Name = "chatTabs";
            this.chatTabs.TabIndex = 0;
            // 
            // ChatForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 360);
            this.Controls.Add(this.chatTabs);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChatForm";
            this.Text = "ISIM";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ChatForm_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
