// Part of the stand-in for the agsXMPP library (a small XMPP client written for this project).
using System;
using System.Drawing;
using System.IO;
using agsXMPP.Xml.Dom;
using agsXMPP.protocol.client;

namespace agsXMPP.protocol.iq.vcard
{
    /// <summary>
    /// An iq carrying an empty vCard (XEP-0054), e.g. to ask for a contact's vCard.
    /// </summary>
    public class VcardIq : IQ
    {
        public VcardIq(IqType type)
        {
            Type = type;
            ChildNodes.Add(new Vcard());
        }
    }

    public class Vcard : Element
    {
        internal Vcard() : base("vCard", "vcard-temp")
        {
        }

        public Jid JabberId
        {
            get { return GetTag("JABBERID"); }
            set { SetTag("JABBERID", value); }
        }

        /// <summary>
        /// The FN text, or "" when there is none.
        /// </summary>
        public string Fullname
        {
            get { return GetTag("FN") ?? ""; }
        }

        public Photo Photo
        {
            get { return SelectElement("PHOTO") as Photo; }
        }
    }

    public class Photo : Element
    {
        internal Photo() : base("PHOTO")
        {
        }

        /// <summary>
        /// The picture decoded from the base64 BINVAL child, or null when there is none.
        /// </summary>
        public Image Image
        {
            get
            {
                string data = GetTag("BINVAL");
                if (string.IsNullOrEmpty(data))
                {
                    return null;
                }
                return Image.FromStream(new MemoryStream(Convert.FromBase64String(data)));
            }
        }
    }
}
