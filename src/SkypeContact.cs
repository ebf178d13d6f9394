/*
 * Adapts a SkypeKit contact, a conversation, or both to the ISIMContact interface the rest of the
 * client uses. A contact built with a non-dialog conversation gets the Conference availability,
 * and any other contact gets its availability from Global.Converter. Id and name come from the
 * Skype contact when possible and otherwise from the conversation. The nested ContactObject hands
 * out the raw SkypeKit objects, and IncommingCallDialog reads its conversation this way.
 */
using System;
using System.Linq;
using SkypeKit;
using System.Windows.Forms;

namespace ISIM
{
    public class SkypeContact : ISIMContact
    {
        public SktContact skypeContact;
        public SktConversation conversation;
        public SkypeContact(SktContact skypeContact, SktConversation conversation)
        {
            this.skypeContact = skypeContact;
            this.conversation = conversation;
            // A null conversation counts as a one-to-one contact.
            if (conversation != null && conversation.P_TYPE != SktConversation.TYPE.DIALOG)
            {
                this.availability = Global.Availability.Conference;
            }
            else
            {
                this.availability = Global.Converter.GetContactAvailability(skypeContact);
            }
            this._contactObject = new ContactObject(skypeContact, conversation);
            this.callStatus = CallStatus.none;
        }

        public string id
        {
            get 
            {
                // Returns the Skype name unless the conversation is a conference or there is no
                // contact, in which case it returns the conversation identity. If both are null,
                // it throws.
                if (skypeContact != null && (conversation == null || conversation.P_TYPE != SktConversation.TYPE.CONFERENCE))
                {
                    return skypeContact.P_SKYPENAME;
                }
                else
                {
                    return conversation.P_IDENTITY;
                }
            }
        }

        public string name
        {
            get
            {
                if (skypeContact != null)
                {
                    return skypeContact.P_DISPLAYNAME;
                }
                else
                {
                    return conversation.P_DISPLAYNAME;
                }
            }
            // Assigning has no effect, because the name is always read from the SkypeKit objects.
            set { }
        }

        public Global.Availability availability
        {
            get;
            set;
        }

        private ContactObject _contactObject;
        public object contactObject
        {
            get 
            {   
                return this._contactObject;
            }
        }

        public string protocol
        {
            get
            {
                return "skype";
            }
        }

        public string client
        {
            get
            {
                // The "::ISIM::" marker in the contact's about text identifies peers that use this
                // client.
                if (this.skypeContact != null && this.skypeContact.P_ABOUT.Contains("::ISIM::"))
                {
                    return "::ISIM::";
                }
                return "Skype";
            }
            set { }
        }

        public bool isComposingMessage
        {
            get;
            set;
        }

        public bool unreadedMessage
        {
            get;
            set;
        }

        public bool elisActive
        {
            get;
            set;
        }

        public CallStatus callStatus
        {
            get;
            set;
        }

        public class ContactObject
        {
            private SktContact skypeContact;
            private SktConversation _conversation;
            private SktSkype skypeInstance;

            public ContactObject(SktContact skypeContact, SktConversation conversation)
            {
                this.skypeContact = skypeContact;
                this._conversation = conversation;
            }

            public SktContact contact
            {
                get
                {
                    return skypeContact;
                }
            }

            public SktConversation conversation
            {
                get
                {
                    // An opened conversation is not stored in _conversation, so each read calls
                    // OpenConversation again.
                    if (this._conversation == null)
                    {
                        return this.skypeContact.OpenConversation();
                    }
                    else
                    {
                        return _conversation;
                    }
                }
            }

            public SktSkype skype
            {
                get
                {
                    // Invoke runs the lookup on the main form's UI thread and blocks until it
                    // finishes. The skypeInstance field carries the result out of the delegate.
                    Global.OpenForms.mainForm.Invoke((MethodInvoker)delegate()
                    {
                        this.skypeInstance = Global.OpenForms.mainForm.skype.GetSkypeInstance();
                    });
                    return skypeInstance;
                }
            }
        }
    }

}
