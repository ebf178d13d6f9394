// Part of the stand-in for the agsXMPP library (a small XMPP client written for this project).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using System.Threading;
using agsXMPP.Net;
using agsXMPP.Xml.Dom;
using agsXMPP.protocol.client;
using agsXMPP.protocol.iq.roster;

namespace agsXMPP
{
    public delegate void ObjectHandler(object sender);

    public delegate void XmppElementHandler(object sender, Element e);

    public delegate void ErrorHandler(object sender, Exception ex);

    public enum XmppConnectionState { Disconnected, Connecting, Authenticating, SessionStarted }

    /// <summary>
    /// A client connection (RFC 6120): TCP without TLS, SASL PLAIN, resource binding and session,
    /// then the roster. Events fire on the connection's reading thread.
    /// </summary>
    public class XmppClientConnection
    {
        public delegate void RosterHandler(object sender, RosterItem item);

        ClientSocket socket = new ClientSocket();
        ManualResetEvent loginDone = new ManualResetEvent(true);

        public XmppClientConnection(string server, int port)
        {
            Server = server;
            Port = port;
            IqGrabber = new IqGrabber(this);
        }

        public event ObjectHandler OnLogin;

        public event XmppElementHandler OnAuthError;

        public event ErrorHandler OnSocketError;

        public event RosterHandler OnRosterItem;

        public event PresenceHandler OnPresence;

        public event MessageHandler OnMessage;

        public string Server { get; set; }

        public int Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string Resource { get; set; }

        public XmppConnectionState XmppConnectionState { get; private set; }

        public IqGrabber IqGrabber { get; private set; }

        /// <summary>
        /// Connects to XMPP_HOST when that is set, else to Server, and logs in. Blocks until the
        /// session has started or the login has failed.
        /// </summary>
        public void Open()
        {
            socket = new ClientSocket();
            loginDone = new ManualResetEvent(false);
            XmppConnectionState = XmppConnectionState.Connecting;
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start(socket);
            // Waits here until the session has started or the login has failed; agsXMPP's Open
            // returns at once and reports the outcome only through OnLogin and the error events.
            loginDone.WaitOne();
        }

        public void Close()
        {
            socket.Closed = true;
            socket.Send("</stream:stream>");
            socket.Close();
            XmppConnectionState = XmppConnectionState.Disconnected;
        }

        public void Send(Element e)
        {
            Send(e.ToString());
        }

        public void Send(string xml)
        {
            socket.Send(xml);
        }

        /// <summary>
        /// Sends a bare presence with no show, status or priority, whereas agsXMPP builds this
        /// presence from the connection's Show, Status and Priority.
        /// </summary>
        public void SendMyPresence()
        {
            Send(new Presence());
        }

        void Run(object state)
        {
            ClientSocket s = (ClientSocket)state;
            Exception error;
            try
            {
                // When XMPP_HOST is set, the socket goes to that host instead of Server, while the
                // stream header still names Server; agsXMPP reads no such variable.
                string host = Environment.GetEnvironmentVariable("XMPP_HOST");
                s.Connect(string.IsNullOrEmpty(host) ? Server : host, Port);
                OpenStream();
                Element e;
                while ((e = s.Read()) != null)
                {
                    Handle(e);
                }
                error = new IOException("The server closed the stream");
            }
            catch (Exception ex)
            {
                error = ex;
            }
            bool broken = !s.Closed;
            s.Close();
            if (s == socket)
            {
                loginDone.Set();
            }
            if (broken)
            {
                XmppConnectionState = XmppConnectionState.Disconnected;
                if (OnSocketError != null)
                {
                    OnSocketError(this, error);
                }
            }
        }

        void OpenStream()
        {
            socket.Restart();
            Send("<?xml version='1.0'?><stream:stream to='" + SecurityElement.Escape(Server)
                + "' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>");
        }

        void Handle(Element e)
        {
            switch (e.TagName)
            {
                case "features":
                    if (e.SelectElement("mechanisms") != null)
                    {
                        XmppConnectionState = XmppConnectionState.Authenticating;
                        // Always answers with SASL PLAIN over the unencrypted stream, whereas
                        // agsXMPP can negotiate TLS and choose among the mechanisms the server
                        // offers.
                        Element auth = new Element("auth", "urn:ietf:params:xml:ns:xmpp-sasl");
                        auth.SetAttribute("mechanism", "PLAIN");
                        auth.Value = Convert.ToBase64String(Encoding.UTF8.GetBytes("\0" + Username + "\0" + Password));
                        Send(auth);
                    }
                    else if (e.SelectElement("bind") != null)
                    {
                        IQ bind = new IQ();
                        bind.Type = IqType.set;
                        Element resource = new Element("bind", "urn:ietf:params:xml:ns:xmpp-bind");
                        resource.SetTag("resource", Resource);
                        bind.ChildNodes.Add(resource);
                        IqGrabber.SendIq(bind, Bound, e.SelectElement("session") != null);
                    }
                    break;
                case "success":
                    OpenStream();
                    break;
                case "failure":
                    LoginFailed(e);
                    break;
                case "error":
                    string condition = e.ChildNodes.Count > 0 ? e.ChildNodes[0].TagName : "unknown";
                    throw new IOException("Stream error: " + condition);
                case "iq":
                    HandleIq((IQ)e);
                    break;
                case "presence":
                    if (OnPresence != null)
                    {
                        OnPresence(this, (Presence)e);
                    }
                    break;
                case "message":
                    if (OnMessage != null)
                    {
                        OnMessage(this, (Message)e);
                    }
                    break;
            }
        }

        void LoginFailed(Element e)
        {
            if (OnAuthError != null)
            {
                OnAuthError(this, e);
            }
            Close();
        }

        void Bound(object sender, IQ iq, object needsSession)
        {
            if (iq.Type != IqType.result)
            {
                LoginFailed(iq);
                return;
            }
            if ((bool)needsSession)
            {
                IQ session = new IQ();
                session.Type = IqType.set;
                session.ChildNodes.Add(new Element("session", "urn:ietf:params:xml:ns:xmpp-session"));
                IqGrabber.SendIq(session, SessionStarted, null);
            }
            else
            {
                SessionStarted(this, iq, null);
            }
        }

        void SessionStarted(object sender, IQ iq, object data)
        {
            if (iq.Type != IqType.result)
            {
                LoginFailed(iq);
                return;
            }
            XmppConnectionState = XmppConnectionState.SessionStarted;
            // The roster is asked for before OnLogin, where the user's presence usually goes out,
            // so the roster arrives before the contacts' presences.
            IQ roster = new IQ();
            roster.Type = IqType.get;
            roster.ChildNodes.Add(new Element("query", "jabber:iq:roster"));
            IqGrabber.SendIq(roster, (s, result, d) => RosterItems(result), null);
            loginDone.Set();
            if (OnLogin != null)
            {
                OnLogin(this);
            }
        }

        void RosterItems(IQ iq)
        {
            Element query = iq.SelectElement("query");
            if (query == null || OnRosterItem == null)
            {
                return;
            }
            foreach (Element e in query.ChildNodes)
            {
                RosterItem item = new RosterItem();
                item.Jid = e.GetAttribute("jid");
                item.Name = e.GetAttribute("name");
                item.Subscription = Wire.Parse(e.GetAttribute("subscription"), SubscriptionType.none);
                OnRosterItem(this, item);
            }
        }

        /// <summary>
        /// Replies go to the IqGrabber; roster pushes fire OnRosterItem; other requests get an error.
        /// </summary>
        void HandleIq(IQ iq)
        {
            if (IqGrabber.Handle(iq) || iq.Type == IqType.result || iq.Type == IqType.error)
            {
                return;
            }
            IQ reply = new IQ();
            reply.Id = iq.Id;
            reply.To = iq.From;
            Element query = iq.SelectElement("query");
            if (iq.Type == IqType.set && query != null && query.Namespace == "jabber:iq:roster")
            {
                RosterItems(iq);
                reply.Type = IqType.result;
            }
            else
            {
                reply.Type = IqType.error;
                Element error = new Element("error");
                error.SetAttribute("type", "cancel");
                error.AddTag("service-unavailable xmlns='urn:ietf:params:xml:ns:xmpp-stanzas'");
                reply.ChildNodes.Add(error);
            }
            Send(reply);
        }
    }

    public delegate void IqCB(object sender, IQ iq, object data);

    /// <summary>
    /// Sends iq requests and hands each reply (result or error with the same id) to its callback.
    /// </summary>
    public class IqGrabber
    {
        XmppClientConnection connection;
        List<Tuple<string, IqCB, object>> waiting = new List<Tuple<string, IqCB, object>>();
        int lastId;

        internal IqGrabber(XmppClientConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Sends the iq (giving it an id when it has none) and calls cb once with the reply.
        /// </summary>
        public void SendIq(IQ iq, IqCB cb, object data)
        {
            if (iq.Id == null)
            {
                iq.Id = "isim" + Interlocked.Increment(ref lastId);
            }
            if (cb != null)
            {
                lock (waiting)
                {
                    waiting.Add(Tuple.Create(iq.Id, cb, data));
                }
            }
            connection.Send(iq);
        }

        internal bool Handle(IQ iq)
        {
            if (iq.Type != IqType.result && iq.Type != IqType.error)
            {
                return false;
            }
            Tuple<string, IqCB, object> w;
            lock (waiting)
            {
                w = waiting.Find(t => t.Item1 == iq.Id);
                waiting.Remove(w);
            }
            if (w == null)
            {
                return false;
            }
            w.Item2(connection, iq, w.Item3);
            return true;
        }
    }
}
