// Stands in for the IcqSharp library: the account's contact list, kept by the server.
using IcqSharp.Base;

namespace IcqSharp
{
    public class ContactList
    {
        readonly Session session;

        internal ContactList(Session session)
        {
            this.session = session;
        }

        /// <summary>Raised for each listed contact at login, and for each contact added.</summary>
        public event ContactEventDelegate ContactAdded;

        public event ContactEventDelegate ContactStatusChanged;

        /// <summary>Asks the server to list the contact's UIN; its reply raises ContactAdded.</summary>
        public void Add(Contact contact)
        {
            session.Send("ADD", contact.Uin);
        }

        internal void OnContactAdded(Contact contact)
        {
            if (ContactAdded != null)
                ContactAdded(contact);
        }

        internal void OnContactStatusChanged(Contact contact)
        {
            if (ContactStatusChanged != null)
                ContactStatusChanged(contact);
        }
    }
}
