// Stands in for the IcqSharp library: sending and receiving messages and typing notifications.
using IcqSharp.Base;

namespace IcqSharp
{
    public class Messaging
    {
        readonly Session session;

        internal Messaging(Session session)
        {
            this.session = session;
        }

        public event MessageEventDelegate MessageReceived;

        public event TypingNotificationDelegate TypingNotification;

        /// <summary>Sends the text to message.Contact.Uin.</summary>
        public void Send(Message message)
        {
            session.Send("MSG", message.Contact.Uin, message.Text);
        }

        public void SendTypingNotification(Contact contact, TypingNotification notification)
        {
            session.Send("TYPING", contact.Uin, notification.ToString());
        }

        internal void OnMessageReceived(Message message)
        {
            if (MessageReceived != null)
                MessageReceived(message);
        }

        internal void OnTypingNotification(Contact contact, TypingNotification notification)
        {
            if (TypingNotification != null)
                TypingNotification(contact, notification);
        }
    }
}
