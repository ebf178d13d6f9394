/*
 * Lets the user edit the logins of four chat protocols and applies the changes to the main form.
 * The constructor fills the boxes from the shared Login values. On Connect, each protocol whose
 * name or password differs from those values stores the new ones. Then, on the main form's thread,
 * its connection is closed and its contacts are removed, and if the name is not empty a new thread
 * reconnects it. Last, the remember choice is saved and the stored login is either saved or
 * deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using System.Web;
using System.Diagnostics;
using agsXMPP;
using agsXMPP.Net;

namespace ISIM
{
    public partial class ProtocolsForm : Form
    {

        /// <summary>
        /// Shows a login form and sets variables after connect.
        /// </summary>
        public ProtocolsForm()
        {
            InitializeComponent();
            // Matches the main form's TopMost so this window does not open behind a topmost main
            // window.
            TopMost = Global.OpenForms.mainForm.TopMost;
            rememberLoginCheckBox.Text = Global.LangManager.Translate("remember");
            connectButton.Text = Global.LangManager.Translate("connectMe");

            jabberName.Text = Login.Jabber.userJid;
            jabberPassword.Text = Login.Jabber.password;
            facebookEmail.Text = Login.Facebook.userJid;
            facebookPassword.Text = Login.Facebook.password;
            googleEmail.Text = Login.GoogleTalk.userJid;
            googlePassword.Text = Login.GoogleTalk.password;
            icqUin.Text = Login.Icq.uin;
            icqPassword.Text = Login.Icq.password;
            // Defaults to checked when the setting has never been stored; otherwise the stored
            // text is parsed, which holds the "True" or "False" that Checked.ToString() writes in
            // connectButton_Click.
            rememberLoginCheckBox.Checked = !Global.settingsDictionary["ISIMsettings"].ContainsKey("rememberLoginCheckBox") || bool.Parse(Global.settingsDictionary["ISIMsettings"]["rememberLoginCheckBox"]);
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
                // Untouched boxes compare equal because the constructor loaded them from these
                // same values, so an unchanged protocol is left connected as it is.
                if (Login.Jabber.userJid != jabberName.Text || Login.Jabber.password != jabberPassword.Text)
                {
                    Login.Jabber.userJid = jabberName.Text;
                    Login.Jabber.password = jabberPassword.Text;

                    // Invoke runs the block on the main form's thread and waits for it, so the
                    // contact list is edited there; the credentials are assigned first so both the
                    // block and the new connection thread read the new ones.
                    Global.OpenForms.mainForm.Invoke(new MethodInvoker(delegate
                    {
                        Global.OpenForms.mainForm.jabberDisconnect();

                        // Contacts of this protocol are dropped so the list holds no contacts from
                        // the previous account. The loop walks a copy, as each Remove changes the list.
                        foreach (ContactListViewItem contactListItem in new ArrayList(Global.OpenForms.mainForm.contactListView.Items))
                            if(contactListItem.contact.protocol =="jabber")
                                contactListItem.Remove();

                        // An empty name means the account was cleared, so it stays disconnected
                        // with its contacts removed.
                        if (Login.Jabber.userJid.Length > 0)
                        {
                            // The connection is opened on its own thread, so the UI thread is not
                            // held while it runs.
                            Global.OpenForms.mainForm.jabberThread = new Thread(new ThreadStart(Global.OpenForms.mainForm.jabberOpenConnection));
                            Global.OpenForms.mainForm.jabberThread.Start();
                        }
                    }));
                }

                if (Login.Facebook.userJid != facebookEmail.Text || Login.Facebook.password != facebookPassword.Text)
                {
                    if (facebookEmail.Text.Length > 0 && !facebookEmail.Text.Contains("@chat.facebook.com"))
                        facebookEmail.Text += "@chat.facebook.com";

                    Login.Facebook.userJid = facebookEmail.Text;
                    Login.Facebook.password = facebookPassword.Text;

                    Global.OpenForms.mainForm.Invoke(new MethodInvoker(delegate
                    {
                        Global.OpenForms.mainForm.fbDisconnect();

                        // Same copy-then-remove walk as for Jabber, here for contacts tagged
                        // "facebook".
                        foreach (ContactListViewItem contactListItem in new ArrayList(Global.OpenForms.mainForm.contactListView.Items))
                            if (contactListItem.contact.protocol == "facebook")
                                contactListItem.Remove();

                        if (Login.Facebook.userJid.Length > 0)
                        {
                            Global.OpenForms.mainForm.facebookThread = new Thread(new ThreadStart(Global.OpenForms.mainForm.facebookOpenConnection));
                            Global.OpenForms.mainForm.facebookThread.Start();
                        }
                    }));
                }

                if (Login.GoogleTalk.userJid != googleEmail.Text || Login.GoogleTalk.password != googlePassword.Text)
                {
                    Login.GoogleTalk.userJid = googleEmail.Text;
                    Login.GoogleTalk.password = googlePassword.Text;

                    Global.OpenForms.mainForm.Invoke(new MethodInvoker(delegate
                    {
                        Global.OpenForms.mainForm.gtDisconnect();

                        foreach (ContactListViewItem contactListItem in new ArrayList(Global.OpenForms.mainForm.contactListView.Items))
                            if (contactListItem.contact.protocol == "gtalk")
                                contactListItem.Remove();

                        if (Login.GoogleTalk.userJid.Length > 0)
                        {
                            Global.OpenForms.mainForm.googleThread = new Thread(new ThreadStart(Global.OpenForms.mainForm.googleOpenConnection));
                            Global.OpenForms.mainForm.googleThread.Start();
                        }
                    }));
                }

                if (Login.Icq.uin != icqUin.Text || Login.Icq.password != icqPassword.Text)
                {
                    Login.Icq.uin = icqUin.Text;
                    Login.Icq.password = icqPassword.Text;

                    Global.OpenForms.mainForm.Invoke(new MethodInvoker(delegate
                    {
                        Global.OpenForms.mainForm.icqDisconnect();

                        foreach (ContactListViewItem contactListItem in new ArrayList(Global.OpenForms.mainForm.contactListView.Items))
                            if (contactListItem.contact.protocol == "ICQ")
                                contactListItem.Remove();

                        if (Login.Icq.uin.Length > 0)
                        {
                            Global.OpenForms.mainForm.icqThread = new Thread(new ThreadStart(Global.OpenForms.mainForm.icqOpenConnection));
                            Global.OpenForms.mainForm.icqThread.Start();
                        }
                    }));
                }

                // The choice is stored on every Connect, even when no login changed.
                Global.ChangeISIMsettings("rememberLoginCheckBox", rememberLoginCheckBox.Checked.ToString());

                // Checked writes the current login through SaveLogin; unchecked calls DeleteLogin
                // instead.
                if (rememberLoginCheckBox.Checked)
                    Global.ISIMFunctions.SaveLogin();
                else
                    Global.ISIMFunctions.DeleteLogin();

                this.Close();
        }

        private void getFacebookUsername_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the page named in the link text so the user can look up the username the
            // Facebook box expects.
            Process.Start("www.facebook.com/username");
        }
    }
}
