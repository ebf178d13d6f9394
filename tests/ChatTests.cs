/*
 * Drives the chat window through the running program against two peers, one on the localhost
 * server and one on the gmail.com server. The constructor logs user1 in on Jabber and Google Talk
 * and blocks until both user2 contacts sit in the online group, so every test starts with user2
 * reachable on both. Each test then sends or types messages and polls the UI and the saved history
 * with App.Until. Dispose closes the peers and any chat window, then logs out, which leaves the
 * contact list empty for the next test class.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using agsXMPP.protocol.extensions.chatstates;
using Xunit;

namespace ISIM.Tests
{
    /// <summary>
    /// The chat window with user1 on Jabber and Google Talk and user2 as the peer on both.
    /// </summary>
    public class ChatTests : AppTest, IDisposable
    {
        readonly XmppPeer peer;
        readonly XmppPeer gmailPeer;

        public ChatTests()
        {
            peer = new XmppPeer("localhost");
            gmailPeer = new XmppPeer("gmail.com");
            App.LogIn(jabber: "user1@localhost", google: "user1@gmail.com");
            App.Until(() => App.GroupOf("user2@localhost") == "onlineListViewGroup" && App.GroupOf("user2@gmail.com") == "onlineListViewGroup", "user2 online");
        }

        public void Dispose()
        {
            peer.Dispose();
            gmailPeer.Dispose();
            App.Ui(() => { if (Global.OpenForms.chatForm != null) Global.OpenForms.chatForm.Close(); });
            App.LogOut();
        }

        static ChatTabPage Tab(string id)
        {
            // Tabs are keyed by the contact id; null means either no chat window or no tab for
            // that contact yet.
            return App.Ui(() => Global.OpenForms.chatForm == null ? null : Global.OpenForms.chatForm.chatTabs.TabPages[id] as ChatTabPage);
        }

        [Fact]
        public void IncomingMessagesOpenTabsMarkedUnreadUntilSeen()
        {
            peer.Send("user1@localhost", "first");
            App.Until(() => Tab("user2@localhost") != null, "the tab of user2@localhost");
            gmailPeer.Send("user1@gmail.com", "second");
            App.Until(() => Tab("user2@gmail.com") != null && App.Item("user2@gmail.com").contact.unreadedMessage, "the unread tab of user2@gmail.com");
            // The history line for a message from the peer is tagged [color:3] with the peer's
            // nick, unlike the user's own lines, which carry [color:1] (see the typing test).
            Assert.Contains("[color:3]user2 (", Global.ISIMFunctions.LoadConversation("user2@gmail.com", 2));

            // Selecting the tab counts as seeing it: the unread flag clears and the window title
            // becomes the contact's nick.
            App.Ui(() => Global.OpenForms.chatForm.chatTabs.SelectedTab = Tab("user2@gmail.com"));
            Assert.False(App.Item("user2@gmail.com").contact.unreadedMessage);
            Assert.Equal("user2", App.Ui(() => Global.OpenForms.chatForm.Text));
        }

        [Fact]
        public void EnterSendsTheTypedTextInPartsAndTypingIsSent()
        {
            Global.ISIMFunctions.OpenChatForm(App.Item("user2@localhost").contact, true);
            App.Until(() => Tab("user2@localhost") != null, "the tab");
            string text = new string('x', 950);
            App.Ui(() =>
            {
                TextBox input = Tab("user2@localhost").Controls.OfType<TextBox>().Single();
                input.Text = text;
                // OnKeyDown is protected, so Enter is raised through reflection; the box must be
                // empty right after, before anything reaches the peer.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(input, new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.Equal("", input.Text);
            });
            peer.WaitForMessage(m => m.Chatstate == Chatstate.composing, "the typing notice");
            // The 950 typed characters arrive as two messages, 900 and then 50, after the typing
            // notice.
            peer.WaitForMessage(m => m.Body == new string('x', 900), "the first part");
            peer.WaitForMessage(m => m.Body == new string('x', 50), "the second part");
            App.Until(() => Global.ISIMFunctions.LoadConversation("user2@localhost", 2).Contains("[color:1]" + Global.myNick + " ("), "the message in the history as the user's own");
        }

        [Fact]
        public void ReopenedChatShowsTheLastLines()
        {
            peer.Send("user1@localhost", "remember this line");
            App.Until(() => Global.ISIMFunctions.LoadConversation("user2@localhost", 1).Contains("remember this line"), "the message in the history");
            // The window is closed and the test waits for chatForm to become null, so the reopen
            // below builds a new window that has to fill its tab from the saved history.
            App.Ui(() => Global.OpenForms.chatForm.Close());
            App.Until(() => Global.OpenForms.chatForm == null, "the chat window closed");

            Global.ISIMFunctions.OpenChatForm(App.Item("user2@localhost").contact, true);
            App.Until(() => Tab("user2@localhost") != null, "the tab");
            Assert.Contains("remember this line", App.Ui(() => Tab("user2@localhost").Controls.OfType<ConversationRTB>().Single().Text));
        }
    }
}
