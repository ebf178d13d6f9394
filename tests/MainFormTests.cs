/*
 * Exercises the main window as user1 on Jabber with user2@localhost as the contact: opening a
 * chat, blocking, favourites, renaming, reminders, options, history removal, bug reports and the
 * updater. Several tests restart the program or save settings and a login, so Dispose turns
 * autoconnect off, logs out and deletes the saved login after each test. LogIn waits until user2
 * appears in the list, which the other steps rely on.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace ISIM.Tests
{
    /// <summary>
    /// The main window's list, menus, start and exit, with user1 on Jabber and user2 as the peer.
    /// </summary>
    public class MainFormTests : AppTest, IDisposable
    {
        const string user2 = "user2@localhost";

        public void Dispose()
        {
            // OptionsAndAutoconnectWorkAfterARestart turns autoconnect on and saves a login;
            // without this reset a later restart would log in by itself.
            Global.ChangeISIMsettings("autoConnect", "False");
            App.LogOut();
            Global.ISIMFunctions.DeleteLogin();
        }

        void LogIn()
        {
            App.LogIn(jabber: "user1@localhost");
            App.Until(() => App.Main.contactListView.Items.ContainsKey(user2), "user2 listed");
        }

        [Fact]
        public void DoubleClickOpensTheChat()
        {
            LogIn();
            App.Ui(() =>
            {
                App.Item(user2).Selected = true;
                // OnDoubleClick is protected on Control, so reflection raises the list's
                // double-click as a user would, with user2 selected.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(App.Main.contactListView, new object[] { EventArgs.Empty });
            });
            App.Until(() => Global.OpenForms.chatForm != null && Global.OpenForms.chatForm.chatTabs.SelectedTab.Name == user2, "the chat tab");
            Assert.Equal("user2", App.Ui(() => Global.OpenForms.chatForm.Text));
            App.Ui(() => Global.OpenForms.chatForm.Close());
        }

        [Fact]
        public void BlockedContactGetsTheBannedReplyAndNoTab()
        {
            LogIn();
            // Any chat window left from earlier is closed, so the Assert.Null below shows that the
            // blocked contact's message opened no window.
            App.Ui(() => { if (Global.OpenForms.chatForm != null) Global.OpenForms.chatForm.Close(); });
            App.ClickContactMenu(user2, "blockMenuItem");
            // The answer is the block reason, which the program later sends back to the blocked
            // contact.
            App.Answer("spam");
            App.Until(() => Global.settingsDictionary["bannedList"].ContainsKey(user2), "user2 blocked");
            using (XmppPeer peer = new XmppPeer("localhost"))
            {
                peer.Send("user1@localhost", "let me in");
                // The program's reply starts with "Elis: " and ends with the reason given when
                // blocking.
                Assert.EndsWith("spam", peer.WaitForMessage(m => m.Body != null && m.Body.StartsWith("Elis: "), "the banned reply").Body);
                // Though no tab opens, the message is still written to user2's history; the last 4
                // lines are searched.
                App.Until(() => Global.ISIMFunctions.LoadConversation(user2, 4).Contains("let me in"), "the message in the history");
                Assert.Null(Global.OpenForms.chatForm);
            }
            // The block menu item toggles, so a second click removes user2 from bannedList.
            App.ClickContactMenu(user2, "blockMenuItem");
            App.Until(() => !Global.settingsDictionary["bannedList"].ContainsKey(user2), "user2 unblocked");
        }

        [Fact]
        public void FavouriteRenameAndRemindSurviveARestart()
        {
            LogIn();
            App.ClickContactMenu(user2, "favouriteMenuItem");
            App.Until(() => App.GroupOf(user2) == "favouriteListViewGroup", "the favourite group");
            App.ClickContactMenu(user2, "renameMenuItem");
            App.Answer("Pavel");
            App.Until(() => App.Item(user2).Text == "Pavel", "the new name");
            App.ClickContactMenu(user2, "remindMenuItem");

            // The Jabber object is kept before exit so its connection state can be checked after
            // the program has gone.
            XmppClass jabber = App.Main.jabber;
            App.Click("exitMenuItem");
            App.WaitForExit();
            Assert.Equal(agsXMPP.XmppConnectionState.Disconnected, jabber.xmppClient.XmppConnectionState);
            // After the restart the program starts logged out, and LogIn waits for the roster
            // again.
            App.LogIn();
            LogIn();
            Assert.Equal("favouriteListViewGroup", App.GroupOf(user2));
            Assert.Equal("Pavel", App.Item(user2).Text);
            // The favourite group, the new name and the reminder must all have been saved and
            // reloaded across the restart.
            Assert.Contains(user2, Global.userSpecialList["remindWhenAvailable"]);

            App.ClickContactMenu(user2, "favouriteMenuItem");
            // The favourite item toggles too; user2 has no peer connected here, so it falls back
            // to the offline group.
            App.Until(() => App.GroupOf(user2) == "offlineListViewGroup", "back in the offline group");
            App.ClickContactMenu(user2, "remindMenuItem");
            App.Until(() => !Global.userSpecialList["remindWhenAvailable"].Contains(user2), "the reminder removed");
            // The rename is undone directly in the settings dictionary so later tests see user2
            // under its own name.
            Global.settingsDictionary["contactNames"].Remove(user2);
        }

        [Fact]
        public void OptionsAndAutoconnectWorkAfterARestart()
        {
            App.Click("muteSoundsMenuItem");
            App.Click("topMostMenuItem");
            App.Until(() => App.Main.TopMost, "top most");
            Global.ChangeISIMsettings("autoConnect", "True");
            Login.Jabber.userJid = "user1@localhost";
            Login.Jabber.password = "password";
            // With autoconnect on and a saved login, the restart below logs in without the test
            // calling LogIn.
            Global.ISIMFunctions.SaveLogin();

            App.Restart();
            App.Until(() => App.Main.contactListView.Items.ContainsKey(user2), "the autoconnected roster");
            // Both menu items toggle, so after the restart they must read as on, and clicking them
            // again below turns them off.
            Assert.Equal("True", Global.settingsDictionary["ISIMsettings"]["muteSounds"]);
            Assert.True(App.Ui(() => App.Main.TopMost));

            App.Click("muteSoundsMenuItem");
            App.Click("topMostMenuItem");
            App.Until(() => !App.Main.TopMost && Global.settingsDictionary["ISIMsettings"]["muteSounds"] == "False", "options off");
        }

        [Fact]
        public void RemoveAllHistoryDeletesTheConversations()
        {
            Global.ISIMFunctions.SaveConversation("someone@localhost", "old line");
            App.Click("removeAllHistoryMenuItem");
            // The removal asks for confirmation; answering Yes lets it delete the conversation
            // file.
            App.AnswerMessageBox("Yes");
            App.Until(() => !File.Exists(Global.appDataFolder + "conversations/someone@localhost.txt"), "the history removed");
        }

        [Fact]
        public void ReportBugWithoutAMailServerShowsTheFailure()
        {
            App.Click("reportBugMenuItem");
            App.Answer("The list is empty");
            // With no mail server to send through, the message box shows the translated
            // reportForwardError text.
            Assert.Contains(Global.LangManager.Translate("reportForwardError"), App.AnswerMessageBox("OK"));
        }

        [DllImport("libc")]
        static extern int dup(int fd);
        [DllImport("libc")]
        static extern int dup2(int fd, int fd2);
        [DllImport("libc")]
        static extern int open(string path, int flags, int mode);

        [Fact]
        public void CheckForUpdatesStartsTheUpdater()
        {
            // The updater prints its arguments: the test process's own output goes to a file while it runs.
            string output = Path.GetTempFileName();
            // dup keeps a copy of standard output (descriptor 1) so the finally block can restore
            // it.
            int stdout = dup(1);
            // dup2 points descriptor 1 at the newly opened temp file, so the updater's output
            // lands there.
            dup2(open(output, 1 | 64 | 512, 420), 1);
            try
            {
                App.Click("checkForUpdatesMenuItem");
                DateTime end = DateTime.Now.AddSeconds(15);
                // Polls the file every 100 ms for up to 15 s until the updater's name appears.
                while (!File.ReadAllText(output).Contains("UniversalUpdater") && DateTime.Now < end)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            finally
            {
                // Standard output is restored even if the click or the wait throws.
                dup2(stdout, 1);
            }
            // The updater's printed arguments must include isim-messenger xml.
            Assert.Contains("isim-messenger xml", File.ReadAllText(output));
        }
    }
}
