/*
 * Connects one XMPP account and turns its connection events into calls on the messenger's shared
 * Global helpers. The constructor splits the JID, sets the credentials and hooks all six handlers,
 * so connect comes after construction. A failed login, by authentication or socket, shows one
 * error box keyed by the protocol name, and a later successful login closes it. Roster items add
 * or remove contacts, presences update availability, and messages with text are passed to the main
 * form's thread before they reach the chat window.
 */
using System;
using System.Windows.Forms;
using agsXMPP;
using agsXMPP.Xml.Dom;
using agsXMPP.protocol.client;
using agsXMPP.protocol.iq.roster;
using agsXMPP.protocol.extensions.chatstates;

namespace ISIM
{
    /// <summary>
    /// One XMPP account: "jabber", "facebook" or "gtalk".
    /// </summary>
    public class XmppClass
    {
        /// <summary>
        /// Public so callers can use the connection itself; GetXmppContactAvatar is handed it to
        /// fetch avatars.
        /// </summary>
        public XmppClientConnection xmppClient;
        string protocolName;

        public XmppClass(String jid, String password, String protocolName, int port = 5222)
        {
            this.protocolName = protocolName;
            Jid userJid = new Jid(jid);
            xmppClient = new XmppClientConnection(userJid.Server, port);
            xmppClient.Username = userJid.User;
            xmppClient.Password = password;
            // The resource is always Global.ISIM, so any resource in the given JID is not used.
            xmppClient.Resource = Global.ISIM;
            xmppClient.OnLogin += new ObjectHandler(xmppClient_OnLogin);
            xmppClient.OnAuthError += new XmppElementHandler(xmppClient_OnAuthError);
            xmppClient.OnSocketError += new ErrorHandler(xmppClient_OnSocketError);
            xmppClient.OnRosterItem += new XmppClientConnection.RosterHandler(xmppClient_OnRosterItem);
            xmppClient.OnPresence += new PresenceHandler(xmppClient_OnPresence);
            xmppClient.OnMessage += new MessageHandler(xmppClient_OnMessage);
        }

        void LoginFailed()
        {
            // The key, e.g. "jabber_login_failed", is the one xmppClient_OnLogin closes, so each
            // protocol has its own box.
            Global.ISIMFunctions.ShowMessage(protocolName + "_login_failed", Global.LangManager.Translate("connectionFailed"), protocolName + ": " + Global.LangManager.Translate("connectionFailed") + ". " + Global.LangManager.Translate("checkLoginAndInternetConnection"), System.Windows.Forms.MessageBoxIcon.Error);
        }

        void xmppClient_OnAuthError(object sender, Element e)
        {
            LoginFailed();
        }

        void xmppClient_OnSocketError(object sender, Exception ex)
        {
            Console.WriteLine(protocolName + " socket error: " + ex.Message);
            // A socket error is logged to the console and then reported as a failed login.
            LoginFailed();
        }

        void xmppClient_OnLogin(object sender)
        {
            Console.WriteLine("connected to " + protocolName);
            // Closes the box left by an earlier failed attempt, if any.
            Global.ISIMFunctions.CloseMessage(protocolName + "_login_failed");
            // Without this the account does not show as online to its contacts.
            xmppClient.SendMyPresence();
        }

        void xmppClient_OnRosterItem(object sender, RosterItem item)
        {
            // A roster item with no name is shown by its bare JID.
            XmppContact contact = new XmppContact(item.Jid.Bare, item.Name ?? item.Jid.Bare, new XmppContact.ContactObject(protocolName), protocolName, protocolName);
            // A remove subscription means the contact left the roster, so it is removed and no
            // avatar is fetched.
            if (item.Subscription == SubscriptionType.remove)
            {
                Global.ISIMFunctions.RemoveContact(contact);
                return;
            }
            Global.ISIMFunctions.AddContact(contact);
            Global.ISIMFunctions.GetXmppContactAvatar(xmppClient, item.Jid);
        }

        void xmppClient_OnPresence(object sender, Presence pres)
        {
            // The server's own answers, such as an error for the user's presence, come from no one.
            if (pres.From == null)
            {
                return;
            }
            // Keyed by the bare JID, so presences from every resource of one contact update the
            // same entry.
            Global.ISIMFunctions.EditContactAvailability(pres.From.Bare, Global.Converter.GetContactAvailability(pres.Type));
        }

        void xmppClient_OnMessage(object sender, agsXMPP.protocol.client.Message msg)
        {
            // The bare JID drops the resource and so matches the bare JIDs that roster contacts
            // are made with.
            string id = msg.From.Bare;
            // The typing notice is handled apart from the body, since one message can carry both.
            if (msg.Chatstate == Chatstate.composing)
            {
                Global.ISIMFunctions.ContactIsComposing(id);
            }
            // Empty messages and messages made only of spaces are dropped, as on ICQ.
            if (msg.Body != null && msg.Body.Replace(" ", "").Length > 0)
            {
                // Invoke runs the block on the main form's UI thread and waits for it to finish.
                Global.OpenForms.mainForm.Invoke(new MethodInvoker(() =>
                    {
                        ISIMContact contact;
                        // A sender who is not in the contact list gets a temporary contact, named
                        // by its JID and shown as available.
                        if (Global.OpenForms.mainForm.contactListView.Items.ContainsKey(id))
                            contact = (Global.OpenForms.mainForm.contactListView.Items[id] as ContactListViewItem).contact;
                        else
                            contact = new XmppContact(id, id, new XmppContact.ContactObject(protocolName), protocolName, protocolName, PresenceType.available);

                        Global.ISIMFunctions.PlaySound(Global.ISIMFunctions.Sounds.incommingMessage);
                        // The time is when the message arrived here, not when it was sent.
                        Global.ISIMFunctions.AddChatMessage(contact, msg.Body, DateTime.Now, contact.name);
                    }
                ));
            }
        }

        /// <summary>
        /// Blocks until the login has succeeded or failed.
        /// </summary>
        public void connect()
        {
            xmppClient.Open();
        }

        public void disconnect()
        {
            xmppClient.Close();
        }
    }
}
