/*
 * Tests the XMPP accounts (Jabber on localhost, Facebook chat, Google Talk on gmail.com) against
 * local servers as user1, with XmppPeer as user2. Each test logs in through App, waits for list,
 * history or dialog changes, and checks what the peer receives. Dispose logs out and removes the
 * jabberXmppPort setting that two tests change.
 */
using System;
using System.Linq;
using agsXMPP;
using agsXMPP.protocol.client;
using Xunit;

namespace ISIM.Tests
{
    /// <summary>
    /// Jabber, Facebook chat and Google Talk accounts against the local prosody, user1 in the
    /// program and user2 as the peer.
    /// </summary>
    public class XmppTests : AppTest, IDisposable
    {
        public void Dispose()
        {
            App.LogOut();
            // Two tests set the Jabber port to 5299; without removing it every later Jabber login
            // would use that port.
            Global.settingsDictionary["ISIMsettings"].Remove("jabberXmppPort");
        }

        [Fact]
        public void LoginOnAllThreeAccountsFillsTheListFromRosterAndPresences()
        {
            using (new XmppPeer("localhost"))
            {
                App.LogIn(jabber: "user1@localhost", facebook: "user1", google: "user1@gmail.com");
                // Each of the three rosters adds one user2 entry, so the list holds three items.
                App.Until(() => App.Main.contactListView.Items.Count == 3, "the three rosters");
                App.Until(() => App.GroupOf("user2@localhost") == "onlineListViewGroup", "user2 online");
                // The peer is connected only on localhost, so the Facebook and Google entries stay
                // offline.
                Assert.Equal("offlineListViewGroup", App.GroupOf("user2@chat.facebook.com"));
                Assert.Equal("offlineListViewGroup", App.GroupOf("user2@gmail.com"));
                Assert.Equal("facebook", App.Item("user2@chat.facebook.com").contact.protocol);
            }
            // Once the peer disconnects, its presence change moves user2 to the offline group.
            App.Until(() => App.GroupOf("user2@localhost") == "offlineListViewGroup", "user2 offline after it left");
        }

        [Fact]
        public void VcardFullNameAndPhotoReachTheList()
        {
            using (XmppPeer peer = new XmppPeer("gmail.com"))
            {
                // A picture with no full name keeps the roster's name. The message after it is
                // read once the vCard is handled.
                peer.PublishVcard("");
                App.LogIn(google: "user1@gmail.com");
                App.Until(() => Global.Converter.AvatarExists("user2@gmail.com"), "the picture");
                peer.Send("user1@gmail.com", "after the picture");
                App.Until(() => Global.ISIMFunctions.LoadConversation("user2@gmail.com", 1).Contains("after the picture"), "the message");
                Assert.Equal("user2", App.Item("user2@gmail.com").contact.name);
                // The incoming message opened a chat window, which is closed before logging out.
                App.Ui(() => Global.OpenForms.chatForm.Close());
                App.LogOut();

                // The vCard now carries a full name, which must replace the roster name at the
                // next login.
                peer.PublishVcard("Petr Novák");
                App.LogIn(google: "user1@gmail.com");
                try
                {
                    App.Until(() => App.Main.contactListView.Items.ContainsKey("user2@gmail.com") && App.Item("user2@gmail.com").Text == "Petr Novák", "the vCard name");
                    Assert.True(Global.Converter.AvatarExists("user2@gmail.com"));
                }
                finally
                {
                    // The name from the vCard is removed from contactNames and the vCard cleared
                    // so later tests see user2's roster name.
                    Global.settingsDictionary["contactNames"].Remove("user2@gmail.com");
                    peer.PublishVcard(null);
                }
            }
        }

        [Fact]
        public void MessagesPassBothWaysAndTypingIsMarked()
        {
            using (XmppPeer peer = new XmppPeer("localhost"))
            {
                App.LogIn(jabber: "user1@localhost");
                App.Until(() => App.GroupOf("user2@localhost") == "onlineListViewGroup", "user2 online");

                Message composing = new Message(new Jid("user1@localhost"), MessageType.chat, "");
                // The chat-state element with no body is what the program reads as user2 typing.
                composing.AddTag("composing xmlns='http://jabber.org/protocol/chatstates'");
                peer.connection.Send(composing);
                App.Until(() => App.Item("user2@localhost").contact.isComposingMessage, "the typing mark");

                peer.Send("user1@localhost", "Ahoj z druhé strany");
                App.Until(() => Global.ISIMFunctions.LoadConversation("user2@localhost", 1).Contains("Ahoj z druhé strany"), "the message in the history");

                Global.ISIMFunctions.SendChatMessage(App.Item("user2@localhost").contact, "Hello back");
                // The peer sees the message coming from user1's bare JID.
                Assert.Equal("user1@localhost", peer.WaitForMessage(m => m.Body == "Hello back", "user1's message").From.Bare);
            }
        }

        [Fact]
        public void WrongPasswordShowsTheDialogUntilALaterLogin()
        {
            App.LogIn(jabber: "user1@localhost", password: "wrong");
            App.Until(() => Global.OpenForms.messageDialogList.ContainsKey("jabber_login_failed"), "the failed login dialog");
            App.LogIn(jabber: "user1@localhost");
            // A later successful login must close the failed-login dialog left from the first
            // attempt.
            App.Until(() => !Global.OpenForms.messageDialogList.ContainsKey("jabber_login_failed"), "the dialog closed");
        }

        [Fact]
        public void JabberConnectsToThePortSetInPreferences()
        {
            Global.ChangeISIMsettings("jabberXmppPort", "5299");
            App.LogIn(jabber: "user1@localhost");
            App.Until(() => Global.OpenForms.messageDialogList.ContainsKey("jabber_login_failed"), "the failed login dialog");
            // The failed login shows the connection used 5299, the port set in the settings,
            // rather than a default.
            Assert.Equal(5299, App.Main.jabber.xmppClient.Port);
            App.Ui(() => Global.OpenForms.messageDialogList["jabber_login_failed"].Close());
        }

        [Fact]
        public void StatusChangeAfterAFailedLoginReachesTheAccountsThatLoggedIn()
        {
            // Port 5299 makes the Jabber login fail while the Google Talk login goes ahead.
            Global.ChangeISIMsettings("jabberXmppPort", "5299");
            using (XmppPeer peer = new XmppPeer("gmail.com"))
            {
                App.LogIn(jabber: "user1@localhost", google: "user1@gmail.com");
                App.Until(() => Global.OpenForms.messageDialogList.ContainsKey("jabber_login_failed"), "the failed login dialog");
                App.Until(() => App.GroupOf("user2@gmail.com") == "onlineListViewGroup", "the Google Talk login");
                App.Ui(() => Global.OpenForms.messageDialogList["jabber_login_failed"].Close());
                App.Click("dndMenuItem");
                // DND asks for a reason; answering with an empty one still sets the status.
                App.Answer("");
                // The Google account must get the DND presence even though the Jabber account
                // failed to log in.
                peer.WaitForPresence(p => p.From.Bare == "user1@gmail.com" && p.Show == ShowType.dnd, "user1 in DND");
                App.Click("onlineMenuItem");
                // Choosing online sends a presence whose show is chat.
                peer.WaitForPresence(p => p.From.Bare == "user1@gmail.com" && p.Show == ShowType.chat, "user1 online again");
            }
        }
    }
}
