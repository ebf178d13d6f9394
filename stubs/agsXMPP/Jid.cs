// Part of the stand-in for the agsXMPP library (a small XMPP client written for this project).
namespace agsXMPP
{
    /// <summary>
    /// An XMPP address, user@server/resource. User and Resource are null when absent.
    /// </summary>
    public class Jid
    {
        public Jid(string jid)
        {
            int slash = jid.IndexOf('/');
            if (slash >= 0)
            {
                Resource = jid.Substring(slash + 1);
                jid = jid.Substring(0, slash);
            }
            int at = jid.IndexOf('@');
            if (at >= 0)
            {
                User = jid.Substring(0, at);
            }
            Server = jid.Substring(at + 1);
        }

        public string User { get; private set; }

        public string Server { get; private set; }

        public string Resource { get; private set; }

        public string Bare
        {
            get { return User == null ? Server : User + "@" + Server; }
        }

        public override string ToString()
        {
            return Resource == null ? Bare : Bare + "/" + Resource;
        }

        public static implicit operator Jid(string jid)
        {
            return jid == null ? null : new Jid(jid);
        }

        public static implicit operator string(Jid jid)
        {
            return jid == null ? null : jid.ToString();
        }
    }
}
