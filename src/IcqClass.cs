/*
 * Wraps one IcqSharp session for an ICQ account and turns its events into calls on the shared
 * application functions. The constructor only subscribes handlers. connect opens the session and
 * then sets the status to online; disconnect sets the status to offline before closing. Handlers
 * that touch the contact list first marshal onto the main form's thread.
 */
using System;
using System.Windows.Forms;
using IcqSharp;
using IcqSharp.Base;

namespace ISIM
{
    public class IcqClass
    {
        public IcqSharp.Session session;

        public bool isConnected
        {
            get
            {
                return session.IsConnected;
            }
        }

        public IcqClass(String uin, String password)
        {
            IcqSharp.Util.Log.Enable = true;
            session = new IcqSharp.Session(uin, password);
            session.Connected += new EventHandler(session_Connected);
            session.LoginFailed += new EventHandler(session_LoginFailed);
            session.Messaging.TypingNotification += new TypingNotificationDelegate(Messaging_TypingNotification);
            session.Messaging.MessageReceived += new MessageEventDelegate(messaging_MessageReceived);
            session.ContactList.ContactAdded += new ContactEventDelegate(ContactList_ContactAdded);
            session.ContactList.ContactStatusChanged += new ContactEventDelegate(ContactList_ContactStatusChanged);
        }

        void session_LoginFailed(object sender, EventArgs e)
        {
            // The message is shown under the key icq_login_failed, which session_Connected closes
            // after a later successful login.
            Global.ISIMFunctions.ShowMessage("icq_login_failed", Global.LangManager.Translate("connectionFailed"), "ICQ: " + Global.LangManager.Translate("connectionFailed") + ". " + Global.LangManager.Translate("checkLoginAndInternetConnection"), System.Windows.Forms.MessageBoxIcon.Error);
        }

        void ContactList_ContactStatusChanged(Contact contact)
        {
            Global.ISIMFunctions.EditContactAvailability(contact.Uin, Global.Converter.GetContactAvailability(contact.Status));
        }

        void Messaging_TypingNotification(Contact c, TypingNotification n)
        {

            // The notification's kind is not read; false is passed for every notification.
            Global.ISIMFunctions.ContactIsComposing(c.Uin, false);

        }


        void ContactList_ContactAdded(Contact contact)
        {
            Console.WriteLine("icq adding: " + contact.Uin + ":" + contact.Nickname);
            
            // BeginInvoke queues the check without waiting. The Uin is the list item key, so a
            // contact already listed is not added twice.
            Global.OpenForms.mainForm.contactListView.BeginInvoke(new MethodInvoker(() =>
                {
                    if(!Global.OpenForms.mainForm.contactListView.Items.ContainsKey(contact.Uin))
                        Global.ISIMFunctions.AddContact(new IcqContact(contact));
                }
            ));
        }        

        void messaging_MessageReceived(IcqSharp.Base.Message message)
        {
            Console.WriteLine(message.Text);
            // Messages that are null or contain only spaces are dropped.
            if (message.Text!=null && message.Text.Replace(" ", "").Length > 0)
            {
                // Invoke waits for the UI thread. A sender already in the list reuses its contact;
                // an unknown sender gets a fresh IcqContact, which is not added to the list.
                Global.OpenForms.mainForm.Invoke(new MethodInvoker(() =>
                      {
                          ISIMContact contact = null;
                          if (Global.OpenForms.mainForm.contactListView.Items.ContainsKey(message.Contact.Uin))
                              contact = (Global.OpenForms.mainForm.contactListView.Items[message.Contact.Uin] as ContactListViewItem).contact;
                          else
                              contact = new IcqContact(message.Contact);

                          Global.ISIMFunctions.AddChatMessage(contact, message.Text, message.Timestamp, contact.name);
                      }
                    ));
            }
        }

        void session_Connected(object sender, EventArgs e)
        {
            Console.WriteLine("connected to ICQ");
            Global.ISIMFunctions.CloseMessage("icq_login_failed");
        }
        public void AddContact(String uin)
        {
            session.ContactList.Add(new IcqSharp.Base.Contact(uin));
        }
        public void connect()
        {            
            session.Connect();
            session.Status = Status.Online;
        }
        public void disconnect()
        {
            try
            {
                // A failure to set offline status is only logged, so Disconnect still runs.
                session.Status = Status.Offline;
            }
            catch
            {
                Console.WriteLine("icq cannot set status to offline");
            }
            session.Disconnect();
        }


    }
}
