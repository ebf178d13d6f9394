/*
 * Builds the contact list window and drives each account's life. The constructor translates the
 * menu texts and loads the settings files and lists into Global. It then restores the chat font
 * and the option checks. On Shown, the saved logins are loaded, and each filled account connects
 * on its own thread when autoConnect is on. On FormClosing, the same files are saved from the same
 * arrays and every account is disconnected. The other members draw the list rows and carry out the
 * contact menu and main menu choices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace ISIM
{
    /// <summary>
    /// The contact list of every account, with the main menu and the contact menu.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Each account field stays null until its OpenConnection method creates it, and its
        /// Disconnect method sets it back to null. That null test lets FormClosing disconnect
        /// accounts that never connected.
        /// </summary>
        public XmppClass jabber;
        public XmppClass fb;
        public XmppClass gt;
        public IcqClass icq;
        public SkypeClass skype;

        /// <summary>
        /// Shown starts these threads so that connecting runs off the UI thread.
        /// </summary>
        public Thread jabberThread;
        public Thread facebookThread;
        public Thread googleThread;
        public Thread icqThread;

        /// <summary>
        /// The settings sections and lists that are kept in files of the same name.
        /// </summary>
        static readonly string[] settingsFiles = { "ISIMsettings", "bannedList", "contactNames" };
        /// <summary>
        /// settingsFiles are loaded into Global.settingsDictionary as key-value maps, and listFiles
        /// into Global.userSpecialList as id lists. The constructor loads and MainForm_FormClosing
        /// saves by these two arrays, so a name added here is loaded and saved with no other
        /// change.
        /// </summary>
        static readonly string[] listFiles = { "remindWhenAvailable", "favouriteList" };

        public MainForm()
        {
            InitializeComponent();
            // ChatTabPage.AddChatMessage compares a message's sender to this value to give the
            // user's own messages colour 1. It must therefore be set before any message is added.
            Global.myNick = Global.LangManager.Translate("me");

            // The designer texts are the string table keys.
            TranslateMenuItems(mainMenuStrip.Items);
            TranslateMenuItems(contactMenu.Items);
            // The group headers "favourite", "back" and "offline" are string table keys too.
            foreach (ListViewGroup group in contactListView.Groups)
            {
                group.Header = Global.LangManager.Translate(group.Header);
            }
            contactListView.ListViewItemSorter = new ISIMcontactComparer();

            foreach (string file in settingsFiles)
            {
                // Every later read of Global.settingsDictionary["ISIMsettings"] or ["bannedList"]
                // depends on this load having run.
                Global.settingsDictionary[file] = Global.ISIMFunctions.LoadISIMsettingsFile(file);
            }
            foreach (string file in listFiles)
            {
                Global.userSpecialList[file] = Global.ISIMFunctions.LoadISIMsettingsListFile(file);
            }

            Dictionary<string, string> settings = Global.settingsDictionary["ISIMsettings"];
            // The font is restored only when both the name and the size are saved; otherwise
            // Global.chatFont keeps whatever it already holds.
            if (settings.ContainsKey("fontName") && settings.ContainsKey("fontSize"))
            {
                // The size is saved in the culture of the language used then; either decimal mark is read.
                Global.chatFont = new Font(settings["fontName"], float.Parse(settings["fontSize"].Replace(',', '.'), CultureInfo.InvariantCulture));
            }
            // Each item's Tag is its settings key. An item with no saved key keeps its designer
            // default, so enableEmoticons stays checked. A changed check raises CheckedChanged,
            // which writes the same value back. bool.Parse throws on any value that is not True or
            // False.
            foreach (ToolStripMenuItem item in new ToolStripMenuItem[] { autoRespondMenuItem, muteSoundsMenuItem, enableEmoticonsMenuItem, dontActivateChatWindowMenuItem, topMostMenuItem })
            {
                if (settings.ContainsKey((string)item.Tag))
                {
                    item.Checked = bool.Parse(settings[(string)item.Tag]);
                }
            }
            // An unchanged check raises no CheckedChanged, so TopMost is set here from the check
            // directly.
            TopMost = topMostMenuItem.Checked;
        }

        /// <summary>
        /// Recurses into drop-downs, so nested entries such as those under "me" are translated as
        /// well. OfType skips the separators.
        /// </summary>
        static void TranslateMenuItems(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                item.Text = Global.LangManager.Translate(item.Text);
                TranslateMenuItems(item.DropDownItems);
            }
        }

        /// <summary>
        /// Opens the saved accounts when autoConnect is on, as the Protocols window opens them.
        /// </summary>
        void MainForm_Shown(object sender, EventArgs e)
        {
            // Fills the Login accounts that the checks below read.
            Global.ISIMFunctions.LoadLogin();
            if (!Global.IsLinux)
            {
                // The timer is started only when not on Linux, so automatic away never happens
                // there.
                awayTimer.Start();
            }
            // A missing or false autoConnect leaves every account unconnected until the user
            // connects one.
            if (!Global.settingsDictionary["ISIMsettings"].ContainsKey("autoConnect") || !bool.Parse(Global.settingsDictionary["ISIMsettings"]["autoConnect"]))
            {
                return;
            }
            // An account whose id or UIN is empty is skipped. Each of the others gets its own
            // thread.
            if (Login.Jabber.userJid.Length > 0)
            {
                jabberThread = new Thread(new ThreadStart(jabberOpenConnection));
                jabberThread.Start();
            }
            if (Login.Facebook.userJid.Length > 0)
            {
                facebookThread = new Thread(new ThreadStart(facebookOpenConnection));
                facebookThread.Start();
            }
            if (Login.GoogleTalk.userJid.Length > 0)
            {
                googleThread = new Thread(new ThreadStart(googleOpenConnection));
                googleThread.Start();
            }
            if (Login.Icq.uin.Length > 0)
            {
                icqThread = new Thread(new ThreadStart(icqOpenConnection));
                icqThread.Start();
            }
        }

        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The settings are saved before the disconnects, so they are written even if
            // disconnecting goes wrong.
            foreach (string file in settingsFiles)
            {
                Global.ISIMFunctions.SaveISIMsettingsFile(file, Global.settingsDictionary[file]);
            }
            foreach (string file in listFiles)
            {
                Global.ISIMFunctions.SaveISIMsettingsFile(file, Global.userSpecialList[file]);
            }
            jabberDisconnect();
            fbDisconnect();
            gtDisconnect();
            icqDisconnect();
        }

        protected override void WndProc(ref Message m)
        {
            if (!Global.IsLinux)
            {
                // The IsLinux test alone keeps ShowOnRequest, and with it SingleInstance, from
                // being reached under Mono. Every message still goes on to base.WndProc.
                ShowOnRequest(m.Msg);
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// A second copy of the program asks this one to show itself (Windows only). Kept apart
        /// so that Mono never initializes SingleInstance, whose user32 calls exist only on Windows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowOnRequest(int message)
        {
            if (message == Global.SingleInstance.WM_SHOWME)
            {
                // Show brings back a hidden window, Normal restores a minimized one, and Activate
                // then brings it to the front.
                Show();
                WindowState = FormWindowState.Normal;
                Activate();
            }
        }

        /// <summary>
        /// Goes away when the user has been inactive, and online again when the user is back,
        /// unless the user chose another status.
        /// </summary>
        void awayTimer_Tick(object sender, EventArgs e)
        {
            // Runs every 10 s (awayTimer.Interval is 10000). The user goes away automatically only
            // when neither away nor DND is set already.
            if (Global.UserActivity.IsInactive)
            {
                if (!Global.away && !Global.dnd)
                {
                    // awayAuto marks the away status as automatic, so a later tick only undoes a
                    // change that was made here.
                    Global.awayAuto = true;
                    Global.ISIMFunctions.ChangeMyAvailability(1);
                }
            }
            else if (Global.awayAuto)
            {
                // ChangeMyAvailabilityWithReason clears awayAuto, so a status the user chose stays
                // when activity returns.
                Global.ISIMFunctions.ChangeMyAvailability(0);
            }
        }

        #region Accounts
        public void jabberOpenConnection()
        {
            int port;
            // A jabberXmppPort setting that parses as an int wins: "5223" gives port 5223 whatever
            // Login holds. Otherwise Login.Jabber.port is used, and int.Parse throws if it is not
            // a number.
            if (!Global.settingsDictionary["ISIMsettings"].ContainsKey("jabberXmppPort") || !int.TryParse(Global.settingsDictionary["ISIMsettings"]["jabberXmppPort"], out port))
            {
                port = int.Parse(Login.Jabber.port);
            }
            jabber = new XmppClass(Login.Jabber.userJid, Login.Jabber.password, "jabber", port);
            // Runs on jabberThread, not the UI thread.
            jabber.connect();
        }

        public void facebookOpenConnection()
        {
            // Unlike jabber, no port is passed here.
            fb = new XmppClass(Login.Facebook.userJid, Login.Facebook.password, "facebook");
            fb.connect();
        }

        public void googleOpenConnection()
        {
            gt = new XmppClass(Login.GoogleTalk.userJid, Login.GoogleTalk.password, "gtalk");
            gt.connect();
        }

        public void icqOpenConnection()
        {
            icq = new IcqClass(Login.Icq.uin, Login.Icq.password);
            icq.connect();
        }

        public void jabberDisconnect()
        {
            if (jabber != null)
            {
                // The field is cleared after disconnect, so a second call does nothing.
                jabber.disconnect();
                jabber = null;
            }
        }

        public void fbDisconnect()
        {
            if (fb != null)
            {
                fb.disconnect();
                fb = null;
            }
        }

        public void gtDisconnect()
        {
            if (gt != null)
            {
                gt.disconnect();
                gt = null;
            }
        }

        public void icqDisconnect()
        {
            if (icq != null)
            {
                icq.disconnect();
                icq = null;
            }
        }
        #endregion

        #region Contact list
        /// <summary>
        /// Returns null when nothing is selected. MultiSelect is off, so at most one item is
        /// selected. Every item must be a ContactListViewItem, or the cast yields null and .contact
        /// throws.
        /// </summary>
        ISIMContact SelectedContact
        {
            get
            {
                if (contactListView.SelectedItems.Count == 0)
                {
                    return null;
                }
                return (contactListView.SelectedItems[0] as ContactListViewItem).contact;
            }
        }

        /// <summary>
        /// Availability icon (blocked while the id is banned), protocol icon, avatar (grey while
        /// offline) and the shown name, bold with unread messages and followed by "..." while typing.
        /// </summary>
        void contactListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // The row layout works in pixels from bounds. A 16×16 availability icon sits at (2,2)
            // with the protocol icon below it at (2,18). The 32×32 avatar is at x 20, and the text
            // runs from x 56 to the right edge. Rows are 36 high from rowHeightImageList, so
            // 2+32+2 fits exactly.
            ISIMContact contact = (e.Item as ContactListViewItem).contact;
            Rectangle bounds = e.Bounds;
            e.DrawBackground();
            if (e.Item.Selected)
            {
                // The highlight is painted over the background before the icons, so they stay
                // visible on selected rows.
                e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
            }

            // A banned id shows the blocked icon, but the avatar's greying below still follows the
            // real availability.
            Global.Availability availability = Global.settingsDictionary["bannedList"].ContainsKey(contact.id) ? Global.Availability.Blocked : contact.availability;
            e.Graphics.DrawImage(Global.Converter.GetContactAvailabilityImage(availability), bounds.X + 2, bounds.Y + 2, 16, 16);
            e.Graphics.DrawImage(Global.Converter.GetProtocolIcon(contact.protocol), bounds.X + 2, bounds.Y + 18, 16, 16);
            // The avatar, and the grey copy made from it, are disposed after drawing, so
            // GetContactAvatar must return a bitmap that nothing else keeps.
            using (Bitmap avatar = Global.Converter.GetContactAvatar(contact.id))
            {
                if (contact.availability == Global.Availability.Offline)
                {
                    using (Bitmap grey = Global.ISIMFunctions.MakeImageGrayscale(avatar))
                    {
                        e.Graphics.DrawImage(grey, bounds.X + 20, bounds.Y + 2, 32, 32);
                    }
                }
                else
                {
                    e.Graphics.DrawImage(avatar, bounds.X + 20, bounds.Y + 2, 32, 32);
                }
            }

            string text = e.Item.Text + (contact.isComposingMessage ? " ..." : "");
            // A bold or regular font is built on each draw and disposed right after.
            using (Font font = new Font(contactListView.Font, contact.unreadedMessage ? FontStyle.Bold : FontStyle.Regular))
            {
                TextRenderer.DrawText(e.Graphics, text, font, new Rectangle(bounds.X + 56, bounds.Y, bounds.Width - 56, bounds.Height),
                    e.Item.Selected ? SystemColors.HighlightText : SystemColors.WindowText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        void contactListView_DoubleClick(object sender, EventArgs e)
        {
            // A double click that leaves no selection does nothing.
            if (SelectedContact != null)
            {
                Global.ISIMFunctions.OpenChatForm(SelectedContact, true);
            }
        }

        void contactMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ISIMContact contact = SelectedContact;
            if (contact == null)
            {
                // Cancelling with no selection means the menu's Click handlers below always find
                // SelectedContact non-null.
                e.Cancel = true;
                return;
            }
            blockMenuItem.Text = Global.LangManager.Translate(Global.settingsDictionary["bannedList"].ContainsKey(contact.id) ? "unblock" : "block");
            favouriteMenuItem.Checked = Global.userSpecialList["favouriteList"].Contains(contact.id);
            remindMenuItem.Checked = Global.userSpecialList["remindWhenAvailable"].Contains(contact.id);
        }

        void blockMenuItem_Click(object sender, EventArgs e)
        {
            ISIMContact contact = SelectedContact;
            // For an id already in bannedList, BlockContact is called at once with no reason, and
            // the menu reads "unblock" in that case.
            if (Global.settingsDictionary["bannedList"].ContainsKey(contact.id))
            {
                Global.ISIMFunctions.BlockContact(contact);
                return;
            }
            string reason = "";
            // Cancelling the reason dialog leaves the contact as it is. The reason may be empty.
            if (ShowDialogs.InputDialog.Show(string.Format(Global.LangManager.Translate("blockContact"), Global.Converter.GetRenamedContactName(contact)), Global.LangManager.Translate("reason"), ref reason) == DialogResult.OK)
            {
                Global.ISIMFunctions.BlockContact(contact, reason);
            }
        }

        void favouriteMenuItem_Click(object sender, EventArgs e)
        {
            Global.ISIMFunctions.FavouriteContact(SelectedContact);
        }

        void renameMenuItem_Click(object sender, EventArgs e)
        {
            ISIMContact contact = SelectedContact;
            // The dialog is prefilled with the shown name, which also fills the prompt's format
            // slot.
            string newName = Global.Converter.GetRenamedContactName(contact);
            if (ShowDialogs.InputDialog.Show(Global.LangManager.Translate("renameContact"), string.Format(Global.LangManager.Translate("enterContactNewName"), newName), ref newName) == DialogResult.OK)
            {
                Global.ISIMFunctions.RenameContact(contact, newName);
            }
        }

        void remindMenuItem_Click(object sender, EventArgs e)
        {
            List<string> remindList = Global.userSpecialList["remindWhenAvailable"];
            // Remove returns false when the id is absent, and the id is then added. Each click
            // toggles, so this path never adds an id twice.
            if (!remindList.Remove(SelectedContact.id))
            {
                remindList.Add(SelectedContact.id);
            }
        }
        #endregion

        #region Main menu
        void protocolsMenuItem_Click(object sender, EventArgs e)
        {
            // Modal: the contact list waits until the Protocols window closes.
            new ProtocolsForm().ShowDialog(this);
        }

        /// <summary>
        /// Not modal: the form closes itself by Dispose, which under Mono would leave the other
        /// windows disabled after ShowDialog.
        /// </summary>
        void preferencesMenuItem_Click(object sender, EventArgs e)
        {
            new PreferencesForm().Show(this);
        }

        /// <summary>
        /// The check items are options kept under their Tag as settings keys.
        /// </summary>
        void optionMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // Checked.ToString gives "True" or "False", which the constructor's bool.Parse reads
            // back.
            Global.ChangeISIMsettings((string)item.Tag, item.Checked.ToString());
            if (item == topMostMenuItem)
            {
                // Applies topMost at once, not only at the next start.
                TopMost = item.Checked;
            }
        }

        void onlineMenuItem_Click(object sender, EventArgs e)
        {
            // The numbers follow the menu: 0 back, 1 away, 2 dnd, 3 invisible.
            Global.ISIMFunctions.ChangeMyAvailability(0);
        }

        void awayMenuItem_Click(object sender, EventArgs e)
        {
            ChangeMyAvailabilityWithReason(1);
        }

        void dndMenuItem_Click(object sender, EventArgs e)
        {
            ChangeMyAvailabilityWithReason(2);
        }

        void invisibleMenuItem_Click(object sender, EventArgs e)
        {
            Global.ISIMFunctions.ChangeMyAvailability(3);
        }

        /// <summary>
        /// Away and DND ask for the reason that auto-replies carry.
        /// </summary>
        void ChangeMyAvailabilityWithReason(int availability)
        {
            // Prefilled with the last saved reason.
            string reason = Global.settingsDictionary["ISIMsettings"].ContainsKey("awayReason") ? Global.settingsDictionary["ISIMsettings"]["awayReason"] : "";
            if (ShowDialogs.InputDialog.Show(Global.LangManager.Translate("awayReason"), Global.LangManager.Translate("awayReasonMessage"), ref reason) == DialogResult.OK)
            {
                // All three steps happen only on OK. Clearing awayAuto keeps awayTimer_Tick from
                // switching back to online.
                Global.ChangeISIMsettings("awayReason", reason);
                Global.awayAuto = false;
                Global.ISIMFunctions.ChangeMyAvailability(availability);
            }
        }

        void quickAddMenuItem_Click(object sender, EventArgs e)
        {
            string uin = "";
            // Adds only on OK, with an ICQ account connected (icq non-null) and a UIN that is not
            // blank, trimmed. Otherwise nothing happens and no message is shown.
            if (ShowDialogs.InputDialog.Show(Global.LangManager.Translate("quickAdd"), "ICQ UIN:", ref uin) == DialogResult.OK && icq != null && uin.Trim().Length > 0)
            {
                icq.AddContact(uin.Trim());
            }
        }

        void removeAllHistoryMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Global.LangManager.Translate("reallyRemoveAllHistory"), Global.LangManager.Translate("history"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                && Directory.Exists(Global.appDataFolder + "conversations"))
            {
                Global.ISIMFunctions.DeleteConversations();
            }
        }

        void checkForUpdatesMenuItem_Click(object sender, EventArgs e)
        {
            Global.InternetConnection.CheckForUpdates(false);
        }

        void reportBugMenuItem_Click(object sender, EventArgs e)
        {
            string report = "";
            if (ShowDialogs.InputDialog.Show(Global.LangManager.Translate("reportBUG"), Global.LangManager.Translate("bugReportQuestion1") + Global.developerEmail, ref report) == DialogResult.OK)
            {
                // The result picks which of the two messages is shown.
                bool sent = Global.SmtpEmail.SendEmail(Global.developerEmail, report);
                MessageBox.Show(Global.LangManager.Translate(sent ? "reportForwarded" : "reportForwardError"), Global.LangManager.Translate("reportBUG"));
            }
        }

        void exitMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which saves the settings and disconnects every account.
            Close();
        }
        #endregion
    }
}
