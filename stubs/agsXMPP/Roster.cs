// Part of the stand-in for the agsXMPP library (a small XMPP client written for this project).
namespace agsXMPP.protocol.iq.roster
{
    public enum SubscriptionType { none, to, from, both, remove }

    /// <summary>
    /// One contact of the roster (RFC 6121), as received from the server.
    /// </summary>
    public class RosterItem
    {
        public Jid Jid { get; set; }

        public string Name { get; set; }

        public SubscriptionType Subscription { get; set; }
    }
}
