/*
 * Checks the auto-reply, the availability reminder and the user's away and invisible states from
 * the peer's side, each test logging in on its own and Dispose logging out. The auto-reply test
 * changes the language, the status and the stored contact name, and it restores them in a finally
 * block so the later tests see the defaults.
 */
using System;
using System.Threading;
using agsXMPP.protocol.client;
using Xunit;

namespace ISIM.Tests
{
    /// <summary>
    /// The auto-reply, the availability reminder and the user's own status, as user2 sees them.
    /// </summary>
    public class GlobalTests : AppTest, IDisposable
    {
        public void Dispose()
        {
            App.LogOut();
        }

        [Fact]
        public void AwayAutoReplyGreetsInTheVocativeWithTheReasonOnceIn5Minutes()
        {
            using (XmppPeer peer = new XmppPeer("gmail.com"))
            {
                // The vCard is published before the login, so the contact list takes "Petr" from
                // it as the contact's text.
                peer.PublishVcard("Petr");
                App.LogIn(google: "user1@gmail.com");
                App.Until(() => App.Main.contactListView.Items.ContainsKey("user2@gmail.com") && App.Item("user2@gmail.com").Text == "Petr", "the vCard name");
                // In Czech the reply addresses the sender in the vocative ("Petr" becomes "Petře")
                // and ends with the away reason typed into the dialog.
                Global.LangManager.SetLanguage("cs-CZ");
                App.Click("autoRespondMenuItem");
                App.Click("awayMenuItem");
                App.Answer("na obědě");
                App.Until(() => Global.away, "away");
                try
                {
                    peer.Send("user1@gmail.com", "Ahoj");
                    string reply = peer.WaitForMessage(m => m.Body != null && m.Body.StartsWith("Elis: "), "the auto-reply").Body;
                    Assert.Contains("Petře", reply);
                    Assert.EndsWith("na obědě", reply);

                    peer.Send("user1@gmail.com", "Jsi tam?");
                    App.Until(() => Global.ISIMFunctions.LoadConversation("user2@gmail.com", 1).Contains("Jsi tam?"), "the second message");
                    // The second message arrives well inside five minutes, so after a second of
                    // grace the peer must still have exactly one auto-reply.
                    Thread.Sleep(1000);
                    Assert.Equal(1, peer.CountMessages(m => m.Body != null && m.Body.StartsWith("Elis: ")));
                }
                finally
                {
                    Global.LangManager.SetLanguage("en-GB");
                    // Clicking the auto-respond item again turns it off; the stored name and the
                    // vCard are cleared so other tests see the plain contact name.
                    App.Click("autoRespondMenuItem");
                    App.Click("onlineMenuItem");
                    Global.settingsDictionary["contactNames"].Remove("user2@gmail.com");
                    peer.PublishVcard(null);
                }
            }
        }

        [Fact]
        public void ReminderFiresOnceWithTheContactsName()
        {
            App.LogIn(jabber: "user1@localhost");
            App.Until(() => App.Main.contactListView.Items.ContainsKey("user2@localhost"), "user2 listed");
            // The contact is marked before the peer comes online; its coming online writes the
            // reminder into the history and removes the mark, so it fires only once.
            Global.userSpecialList["remindWhenAvailable"].Add("user2@localhost");
            using (new XmppPeer("localhost"))
            {
                App.Until(() => Global.ISIMFunctions.LoadConversation("user2@localhost", 1).Contains("\"user2\" is available now!"), "the reminder");
                Assert.False(App.Ui(() => Global.userSpecialList["remindWhenAvailable"].Contains("user2@localhost")));
            }
        }

        [Fact]
        public void AwayAndInvisibleReachTheJabberContactsToo()
        {
            using (XmppPeer peer = new XmppPeer("localhost"))
            {
                App.LogIn(jabber: "user1@localhost");
                App.Until(() => App.GroupOf("user2@localhost") == "onlineListViewGroup", "user2 online");
                App.Click("awayMenuItem");
                // An empty reason is accepted; the peer still sees an away presence.
                App.Answer("");
                peer.WaitForPresence(p => p.From.Bare == "user1@localhost" && p.Show == ShowType.away, "user1 away");
                App.Click("invisibleMenuItem");
                // Going invisible reaches the peer as an unavailable presence, and after going
                // back online messages are logged again.
                peer.WaitForPresence(p => p.From.Bare == "user1@localhost" && p.Type == PresenceType.unavailable, "user1 gone invisible");
                App.Click("onlineMenuItem");
                peer.Send("user1@localhost", "still there?");
                App.Until(() => Global.ISIMFunctions.LoadConversation("user2@localhost", 1).Contains("still there?"), "a message after invisible");
            }
        }
    }
}
