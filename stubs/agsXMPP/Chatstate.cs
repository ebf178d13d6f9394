// Part of the stand-in for the agsXMPP library (a small XMPP client written for this project).
namespace agsXMPP.protocol.extensions.chatstates
{
    /// <summary>
    /// Chat states of XEP-0085; None when a message has none.
    /// </summary>
    public enum Chatstate { None, active, inactive, composing, gone, paused }
}
