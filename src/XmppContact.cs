/*
 * Presents an XMPP roster entry as an ISIMContact for the jabber, facebook and gtalk connections.
 * The jid is the id, and availability comes from the presence passed in, or unavailable when none
 * is given. Name and client stay settable. The nested ContactObject looks up the live connection
 * for its protocol name on every read.
 */
using System;
using System.Windows.Forms;

namespace ISIM
{
    public class XmppContact : ISIMContact
    {
        string _identificator;
        ContactObject _contactObject;
        string _protocolName;

        public XmppContact(string jid, string name, ContactObject contactObject, string protocolName, string client, agsXMPP.protocol.client.PresenceType presence = agsXMPP.protocol.client.PresenceType.unavailable)
        {
            _identificator = jid;
            this.name = name;

            this.availability = Global.Converter.GetContactAvailability(presence);

            _contactObject = contactObject;
            _protocolName = protocolName;
            this.client = client;
        }

        public string id
        {
            get { return _identificator; }
        }

        public string name { get; set; }

        public Global.Availability availability { get; set; }

        public object contactObject
        {
            get { return _contactObject; }
        }

        public string protocol
        {
            get { return _protocolName; }
        }

        public string client { get; set; }

        public bool isComposingMessage { get; set; }

        public bool unreadedMessage { get; set; }

        public bool elisActive { get; set; }

        public class ContactObject
        {
            agsXMPP.XmppClientConnection _xmppClient;
            /// <summary>
            /// Separate from the outer contact's protocol name; only this one picks the connection.
            /// </summary>
            string protocolName;
            public ContactObject(string protocolName)
            {
                this.protocolName = protocolName;

            }

            public agsXMPP.XmppClientConnection xmppClient
            {
                get {
                    // The main form's fields are read on the UI thread, and the caller waits for
                    // the result.
                    Global.OpenForms.mainForm.Invoke(new MethodInvoker(() =>
                        {
                            // Recognised names are jabber, facebook and gtalk; any other name
                            // leaves the previously cached connection, which is null at first.
                            XmppClass xc = null;
                            if (protocolName == "jabber") xc = Global.OpenForms.mainForm.jabber;
                            if (protocolName == "facebook") xc = Global.OpenForms.mainForm.fb;
                            if (protocolName == "gtalk") xc = Global.OpenForms.mainForm.gt;
                            if (xc != null) _xmppClient = xc.xmppClient;
                        }
                    ));
                    return _xmppClient;
                }
            }
        }
        
    }
}
