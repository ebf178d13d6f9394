/*
 * Provides user2 as a separate client: XmppPeer over an agsXMPP connection and IcqPeer over an
 * IcqSharp session. Each connects in its constructor, records what arrives through event handlers
 * into lists under a lock, and disconnects on Dispose. The Wait methods share WaitFor, which polls
 * a list for the first matching item, so items received before the call also count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using agsXMPP;
using agsXMPP.protocol.client;
using Xunit;

namespace ISIM.Tests
{
    /// <summary>
    /// user2 on an XMPP host, as another program would be: it logs in, and keeps what it receives.
    /// </summary>
    public class XmppPeer : IDisposable
    {
        /// <summary>
        /// Public so tests can send hand-built stanzas, such as a chat-state message.
        /// </summary>
        public readonly XmppClientConnection connection;
        /// <summary>
        /// Written from the connection's event handlers and read by the test, so every access locks
        /// the list.
        /// </summary>
        readonly List<Message> messages = new List<Message>();
        readonly List<Presence> presences = new List<Presence>();

        public XmppPeer(string host, string user = "user2")
        {
            connection = new XmppClientConnection(host, 5222);
            connection.Username = user;
            connection.Password = "password";
            connection.Resource = "peer";
            // Handlers are attached before Open, so nothing received during login is missed.
            connection.OnMessage += (sender, message) => { lock (messages) messages.Add(message); };
            connection.OnPresence += (sender, presence) => { lock (presences) presences.Add(presence); };
            // Once logged in the peer announces its presence, which is what shows user2 as online
            // to the program.
            connection.OnLogin += sender => connection.SendMyPresence();
            connection.Open();
            // The check right after Open needs the session to be started by the time Open returns.
            Assert.Equal(XmppConnectionState.SessionStarted, connection.XmppConnectionState);
        }

        /// <summary>
        /// Publishes user2's vCard with this full name (none when empty) and a picture; null
        /// clears it.
        /// </summary>
        public void PublishVcard(string fullName)
        {
            string photo = Convert.ToBase64String(System.IO.File.ReadAllBytes(Global.appRunPath + "graphics/awayIcon.png"));
            // A null name sends an empty vCard; an empty name sends only the picture; any other
            // name sends the full name and the picture.
            connection.Send("<iq type='set' id='vcard'><vCard xmlns='vcard-temp'>" + (fullName == null ? "" : (fullName == "" ? "" : "<FN>" + fullName + "</FN>") + "<PHOTO><TYPE>image/png</TYPE><BINVAL>" + photo + "</BINVAL></PHOTO>") + "</vCard></iq>");
        }

        public void Send(string to, string text)
        {
            connection.Send(new Message(new Jid(to), MessageType.chat, text));
        }

        public Message WaitForMessage(Func<Message, bool> match, string what)
        {
            return WaitFor(messages, match, what);
        }

        public int CountMessages(Func<Message, bool> match)
        {
            lock (messages)
            {
                return messages.Count(match);
            }
        }

        public Presence WaitForPresence(Func<Presence, bool> match, string what)
        {
            return WaitFor(presences, match, what);
        }

        /// <summary>
        /// Polls every 100 ms under the list's lock for up to 15 s; when time runs out, Assert.True
        /// fails the test with the text in what.
        /// </summary>
        internal static T WaitFor<T>(List<T> list, Func<T, bool> match, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (true)
            {
                lock (list)
                {
                    T found = list.FirstOrDefault(match);
                    // A match that is a reference type can never be null, so finding one ends the
                    // wait.
                    if (found != null)
                    {
                        return found;
                    }
                }
                Assert.True(DateTime.Now < end, "timed out waiting for: " + what);
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            connection.Close();
        }
    }

    /// <summary>
    /// user2 (UIN 100002) on the ICQ stand-in server, as another program would be.
    /// </summary>
    public class IcqPeer : IDisposable
    {
        public readonly IcqSharp.Session session = new IcqSharp.Session("100002", "password");
        readonly List<IcqSharp.Base.Message> messages = new List<IcqSharp.Base.Message>();

        public IcqPeer()
        {
            // The handler is attached before Connect so no message is lost.
            session.Messaging.MessageReceived += message => { lock (messages) messages.Add(message); };
            session.Connect();
            // The status is set to Online so the program lists 100002 as online.
            session.Status = IcqSharp.Base.Status.Online;
            Assert.True(session.IsConnected);
        }

        public IcqSharp.Base.Message WaitForMessage(Func<IcqSharp.Base.Message, bool> match, string what)
        {
            return XmppPeer.WaitFor(messages, match, what);
        }

        public void Dispose()
        {
            session.Disconnect();
        }
    }
}
