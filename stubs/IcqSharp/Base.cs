// Stands in for the IcqSharp library: the contact, message and status types of IcqSharp.Base.
using System;

namespace IcqSharp.Base
{
    public enum Status { Offline, Online, FreeChat, Away, Invisible, PrivateStatus, DND, Occupied }

    public enum MessageType { Normal }

    public enum TypingNotification { Typing }

    public delegate void ContactEventDelegate(Contact contact);

    public delegate void MessageEventDelegate(Message message);

    public delegate void TypingNotificationDelegate(Contact contact, TypingNotification notification);

    public class Contact
    {
        public Contact(string uin)
        {
            Uin = uin;
        }

        public string Uin { get; private set; }

        /// <summary>Null while unknown.</summary>
        public string Nickname { get; set; }

        public Status Status { get; set; }
    }

    public class Message
    {
        /// <summary>Contact is the receiver of a message to send, the sender of a received one.</summary>
        public Message(Contact contact, MessageType type, string text)
        {
            Contact = contact;
            Text = text;
            Timestamp = DateTime.Now;
        }

        public Contact Contact { get; set; }

        public string Text { get; set; }

        /// <summary>Local time.</summary>
        public DateTime Timestamp { get; set; }
    }
}
