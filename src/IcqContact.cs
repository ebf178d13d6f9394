/*
 * Presents an IcqSharp contact as an ISIMContact. The Uin is the id and also the fallback name.
 * Availability is converted once, from the status at construction, and the name and client setters
 * discard their values. The nested ContactObject keeps the contact and fetches the current session
 * from the main form on the UI thread.
 */
using System;
using System.Windows.Forms;

namespace ISIM
{
    public class IcqContact : ISIMContact
    {
        ContactObject contactObj;

        public IcqContact(IcqSharp.Base.Contact contact)
        {
            contactObj = new ContactObject(contact);
            this.availability = Global.Converter.GetContactAvailability(contact.Status);
        }

        public string id
        {
            get { return contactObj.contact.Uin; }
        }

        public string name
        {
            get
            {
                if (contactObj.contact.Nickname != null)
                    return contactObj.contact.Nickname;
                return contactObj.contact.Uin;
            }
            set { }
        }

        public Global.Availability availability { get; set; }

        public object contactObject
        {
            get { return contactObj; }
        }

        public string protocol
        {
            get { return "ICQ"; }
        }

        public string client
        {
            get { return "ICQ"; }
            set { }
        }

        public bool isComposingMessage { get; set; }

        public bool unreadedMessage { get; set; }

        public bool elisActive { get; set; }

        public class ContactObject
        {
            IcqSharp.Session _session;
            IcqSharp.Base.Contact _contact;

            public ContactObject(IcqSharp.Base.Contact contact)
            {
                // The passed contact is changed in place, so a missing Nickname becomes the Uin
                // for every holder of that object.
                if (contact.Nickname == null)
                    contact.Nickname = contact.Uin;
                _contact = contact;
            }

            public IcqSharp.Session session
            {
                get
                {
                    // Invoke runs the read on the UI thread and waits, so the session returned is
                    // the main form's at the time of the call.
                    Global.OpenForms.mainForm.Invoke(new MethodInvoker(() =>
                        {
                            _session = Global.OpenForms.mainForm.icq.session;
                        }
                    ));
                    return _session;
                }
            }

            public IcqSharp.Base.Contact contact
            {
                get { return _contact; }
            }
        }
    }
}
