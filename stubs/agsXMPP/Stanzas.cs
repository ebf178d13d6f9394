// Part of the stand-in for the agsXMPP library (a small XMPP client written for this project).
using System;
using agsXMPP.Xml.Dom;
using agsXMPP.protocol.extensions.chatstates;
using agsXMPP.protocol.iq.vcard;

namespace agsXMPP.protocol.client
{
    public delegate void PresenceHandler(object sender, Presence pres);

    public delegate void MessageHandler(object sender, Message msg);

    public enum MessageType { normal, chat, groupchat, headline, error }

    public enum ShowType { NONE, away, chat, dnd, xa }

    public enum PresenceType { available, subscribe, subscribed, unsubscribe, unsubscribed, unavailable, invisible, error, probe }

    public enum IqType { get, set, result, error }

    static class Wire
    {
        /// <summary>
        /// Reads an enum from its name on the wire; absent or unknown names give the fallback.
        /// </summary>
        internal static T Parse<T>(string name, T fallback) where T : struct
        {
            T value;
            return name != null && Enum.TryParse(name, out value) ? value : fallback;
        }
    }

    /// <summary>
    /// What messages, presences and iqs have in common: who sends them and to whom.
    /// </summary>
    public abstract class Stanza : Element
    {
        protected Stanza(string tagName) : base(tagName)
        {
        }

        public Jid From
        {
            get { return GetAttribute("from"); }
            set { SetAttribute("from", value); }
        }

        public Jid To
        {
            get { return GetAttribute("to"); }
            set { SetAttribute("to", value); }
        }
    }

    public class Message : Stanza
    {
        internal Message() : base("message")
        {
        }

        /// <summary>
        /// A message to send; an empty body leaves out the body element.
        /// </summary>
        public Message(Jid to, MessageType type, string body) : this()
        {
            To = to;
            Type = type;
            Body = body;
        }

        public MessageType Type
        {
            get { return Wire.Parse(GetAttribute("type"), MessageType.normal); }
            set { SetAttribute("type", value.ToString()); }
        }

        public string Body
        {
            get { return GetTag("body"); }
            set { SetTag("body", value); }
        }

        /// <summary>
        /// The chat state child (XEP-0085) of a received message, or None.
        /// </summary>
        public Chatstate Chatstate
        {
            get
            {
                Element state = ChildNodes.Find(e => e.Namespace == "http://jabber.org/protocol/chatstates");
                return state == null ? Chatstate.None : Wire.Parse(state.TagName, Chatstate.None);
            }
        }
    }

    public class Presence : Stanza
    {
        public Presence() : base("presence")
        {
        }

        public PresenceType Type
        {
            get { return Wire.Parse(GetAttribute("type"), PresenceType.available); }
            set { SetAttribute("type", value == PresenceType.available ? null : value.ToString()); }
        }

        public ShowType Show
        {
            get { return Wire.Parse(GetTag("show"), ShowType.NONE); }
            set { SetTag("show", value == ShowType.NONE ? null : value.ToString()); }
        }

        public string Status
        {
            get { return GetTag("status"); }
            set { SetTag("status", value); }
        }
    }

    public class IQ : Stanza
    {
        public IQ() : base("iq")
        {
        }

        public string Id
        {
            get { return GetAttribute("id"); }
            set { SetAttribute("id", value); }
        }

        public IqType Type
        {
            get { return Wire.Parse(GetAttribute("type"), IqType.get); }
            set { SetAttribute("type", value.ToString()); }
        }

        /// <summary>
        /// The vCard child, or null.
        /// </summary>
        public Vcard Vcard
        {
            get { return SelectElement("vCard") as Vcard; }
        }
    }
}
