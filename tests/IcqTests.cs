/*
 * Drives the program's ICQ account as user1 (UIN 100001) through the App helpers and checks what
 * the contact list, history and peer see. Each test logs in, waits with App.Until for the
 * connection or list change it expects, and acts either through menu items or through an IcqPeer
 * session as user2. Dispose logs out after every test, so each one starts from a logged-out
 * program.
 */
using System;
using IcqSharp.Base;
using Xunit;

namespace ISIM.Tests
{
    /// <summary>
    /// The ICQ account against the stand-in ICQ server, user1 (100001) in the program and user2
    /// (100002) as the peer.
    /// </summary>
    public class IcqTests : AppTest, IDisposable
    {
        public void Dispose()
        {
            // xUnit calls Dispose after each test on its own instance, so a test that fails midway
            // still leaves the program logged out.
            App.LogOut();
        }

        [Fact]
        public void QuickAddPutsAUinInTheListThatTheNextLoginBringsBack()
        {
            App.LogIn(icq: "100001");
            // The list checks below only hold once the session is up, so the test waits for
            // isConnected first.
            App.Until(() => App.Main.icq != null && App.Main.icq.isConnected, "the ICQ login");
            foreach (string uin in new[] { "100002", "100003" })
            {
                // Each pass opens the quick-add prompt and App.Answer fills it with the UIN; the
                // next pass starts only once that UIN is listed.
                App.Click("quickAddMenuItem");
                App.Answer(uin);
                App.Until(() => App.Main.contactListView.Items.ContainsKey(uin), "the added UIN");
            }

            // Logging out and in again checks that the added UINs come back from the server at
            // login.
            App.LogOut();
            App.LogIn(icq: "100001");
            App.Until(() => App.Main.contactListView.Items.ContainsKey("100002") && App.Main.contactListView.Items.ContainsKey("100003"), "the UINs listed again at login");
            // The name comes from the server's data for 100002, not from the UIN typed in.
            Assert.Equal("user2", App.Item("100002").contact.name);
        }

        [Fact]
        public void MessagesTypingAndStatusesPassThrough()
        {
            App.LogIn(icq: "100001");
            App.Until(() => App.Main.icq != null && App.Main.icq.isConnected, "the ICQ login");
            // AddContact makes sure user2 is in the list before the peer connects, so its status
            // changes have an item to show up on.
            App.Main.icq.AddContact("100002");
            App.Until(() => App.Main.contactListView.Items.ContainsKey("100002"), "user2 listed");
            using (IcqPeer peer = new IcqPeer())
            {
                App.Until(() => App.GroupOf("100002") == "onlineListViewGroup", "user2 online");
                peer.session.Status = Status.Invisible;
                // The program puts an invisible contact in the offline group.
                App.Until(() => App.GroupOf("100002") == "offlineListViewGroup", "user2 invisible, shown offline");

                peer.session.Messaging.SendTypingNotification(new Contact("100001"), TypingNotification.Typing);
                App.Until(() => App.Item("100002").contact.isComposingMessage, "the typing mark");

                peer.session.Messaging.Send(new Message(new Contact("100001"), MessageType.Normal, "Dobrý den"));
                // LoadConversation with a count of 1 reads only the last line of user2's history,
                // so this waits for the latest message.
                App.Until(() => Global.ISIMFunctions.LoadConversation("100002", 1).Contains("Dobrý den"), "the message in the history");

                Global.ISIMFunctions.SendChatMessage(App.Item("100002").contact, "Příliš žluťoučký kůň");
                // The text goes out with diacritics and the peer waits for the same text without
                // them, sent from 100001.
                peer.WaitForMessage(m => m.Text == "Prilis zlutoucky kun" && m.Contact.Uin == "100001", "user1's message without diacritics");

                peer.session.Status = Status.Away;
                App.Until(() => App.Item("100002").contact.availability == Global.Availability.Away, "user2 away");
            }
            // Leaving the using block disconnects the peer, which must move user2 back to the
            // offline group.
            App.Until(() => App.GroupOf("100002") == "offlineListViewGroup", "user2 offline after it left");
        }

        [Fact]
        public void WrongPasswordShowsTheDialog()
        {
            App.LogIn(icq: "100001", password: "wrong");
            // A failed login opens a dialog that messageDialogList holds under the key
            // icq_login_failed.
            App.Until(() => Global.OpenForms.messageDialogList.ContainsKey("icq_login_failed"), "the failed login dialog");
            // The dialog is a form, so it is closed on the UI thread through App.Ui.
            App.Ui(() => Global.OpenForms.messageDialogList["icq_login_failed"].Close());
        }
    }
}
