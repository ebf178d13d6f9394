// Stands in for the IcqSharp library: a session with the stand-in ICQ server (stubs/icq/server.py).
// The protocol is UTF-8 text, one command per line, fields split by tabs; within a field a backslash,
// tab, line feed and carriage return are written as \\, \t, \n and \r.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using IcqSharp.Base;

namespace IcqSharp
{
    public class Session
    {
        readonly string uin, password;
        readonly object writeLock = new object();
        Status status;
        TcpClient tcp;
        StreamWriter writer;

        public Session(string uin, string password)
        {
            this.uin = uin;
            this.password = password;
            Messaging = new Messaging(this);
            ContactList = new ContactList(this);
        }

        public event EventHandler Connected;

        public event EventHandler LoginFailed;

        public Messaging Messaging { get; private set; }

        public ContactList ContactList { get; private set; }

        public bool IsConnected { get; private set; }

        /// <summary>Setting it while connected sends it to the server.</summary>
        public Status Status
        {
            get { return status; }
            set
            {
                status = value;
                if (IsConnected)
                    Send("STATUS", value.ToString());
            }
        }

        /// <summary>
        /// Connects and logs in, and returns once the login has succeeded or failed. All events,
        /// Connected and LoginFailed too, are raised on a background thread that reads the server.
        /// </summary>
        public void Connect()
        {
            Disconnect();
            var loggedIn = new ManualResetEvent(false);
            var thread = new Thread(() => Run(loggedIn));
            thread.IsBackground = true;
            thread.Start();
            loggedIn.WaitOne();
        }

        public void Disconnect()
        {
            IsConnected = false;
            writer = null;
            if (tcp != null)
                tcp.Close();
            tcp = null;
        }

        void Run(ManualResetEvent loggedIn)
        {
            TcpClient client = null;
            StreamReader reader = null;
            try
            {
                client = new TcpClient(Environment.GetEnvironmentVariable("ICQ_HOST") ?? "localhost", 5190);
                var stream = client.GetStream();
                reader = new StreamReader(stream, new UTF8Encoding(false));
                writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
                tcp = client;
                Send("LOGIN", uin, password);
                var reply = Read(reader);
                IsConnected = reply != null && reply[0] == "OK";
                if (IsConnected && status != Status.Offline)
                    Send("STATUS", status.ToString());
            }
            catch (Exception e)
            {
                if (Util.Log.Enable)
                    Console.WriteLine("icq: " + e.Message);
            }
            loggedIn.Set();
            if (!IsConnected)
            {
                if (client != null)
                    client.Close();
                Raise(LoginFailed);
                return;
            }
            Raise(Connected);
            try
            {
                string[] f;
                while ((f = Read(reader)) != null)
                    Handle(f);
            }
            catch (Exception e)
            {
                if (Util.Log.Enable && tcp == client)
                    Console.WriteLine("icq: " + e.Message);
            }
            if (tcp == client)
                Disconnect();
        }

        void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        // Server lines: CONTACT, STATUS, MSG and TYPING, each followed by the contact's uin, nickname
        // and status; MSG then has the Unix time and the text, TYPING the notification.
        void Handle(string[] f)
        {
            if (f.Length < 4)
                return;
            var contact = new Contact(f[1]) { Nickname = f[2], Status = (Status)Enum.Parse(typeof(Status), f[3]) };
            if (f[0] == "CONTACT")
                ContactList.OnContactAdded(contact);
            else if (f[0] == "STATUS")
                ContactList.OnContactStatusChanged(contact);
            else if (f[0] == "MSG" && f.Length >= 6)
            {
                var message = new Message(contact, MessageType.Normal, f[5]);
                message.Timestamp = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(long.Parse(f[4])).ToLocalTime();
                Messaging.OnMessageReceived(message);
            }
            else if (f[0] == "TYPING" && f.Length >= 5)
                Messaging.OnTypingNotification(contact, (TypingNotification)Enum.Parse(typeof(TypingNotification), f[4]));
        }

        /// <summary>Does nothing while there is no connection.</summary>
        internal void Send(params string[] fields)
        {
            var w = writer;
            if (w == null)
                return;
            var line = string.Join("\t", Array.ConvertAll(fields, Escape));
            if (Util.Log.Enable)
                Console.WriteLine("icq > " + (fields[0] == "LOGIN" ? "LOGIN\t" + uin : line));
            lock (writeLock)
                w.WriteLine(line);
        }

        string[] Read(StreamReader reader)
        {
            var line = reader.ReadLine();
            if (line == null)
                return null;
            if (Util.Log.Enable)
                Console.WriteLine("icq < " + line);
            return Array.ConvertAll(line.Split('\t'), Unescape);
        }

        static string Escape(string s)
        {
            return (s ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    c = s[++i];
                    c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
