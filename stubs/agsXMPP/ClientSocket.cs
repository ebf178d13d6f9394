// Part of the stand-in for the agsXMPP library (a small XMPP client written for this project).
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using agsXMPP.Xml.Dom;
using agsXMPP.protocol.client;
using agsXMPP.protocol.iq.vcard;

namespace agsXMPP.Net
{
    /// <summary>
    /// The TCP connection to the server: writes XML text and reads the server's stream one
    /// top-level element at a time.
    /// </summary>
    public class ClientSocket
    {
        TcpClient client;
        Stream stream;
        XmlReader reader;
        readonly object sendLock = new object();

        /// <summary>
        /// True once the end of the connection was asked for: its end is then no failure.
        /// </summary>
        internal volatile bool Closed;

        internal void Connect(string host, int port)
        {
            client = new TcpClient();
            client.Connect(host, port);
            stream = client.GetStream();
        }

        /// <summary>
        /// Drops the text while the connection is not open, or once it has closed.
        /// </summary>
        internal void Send(string xml)
        {
            if (stream == null)
            {
                return;
            }
            byte[] data = Encoding.UTF8.GetBytes(xml);
            try
            {
                lock (sendLock)
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Makes the next Read start on a new stream, as the server begins one after our new
        /// stream header.
        /// </summary>
        internal void Restart()
        {
            reader = null;
        }

        /// <summary>
        /// Blocks until the next top-level element of the stream has arrived. Gives null when the
        /// server ends the stream.
        /// </summary>
        internal Element Read()
        {
            if (reader == null)
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                reader = XmlReader.Create(stream, settings);
            }
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Depth == 1)
                {
                    return ReadElement();
                }
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    return null;
                }
            }
            return null;
        }

        internal void Close()
        {
            Closed = true;
            if (client != null)
            {
                try
                {
                    client.Client.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                }
                client.Close();
            }
        }

        Element ReadElement()
        {
            Element e = Create(reader.LocalName, reader.NamespaceURI);
            e.Namespace = reader.NamespaceURI;
            bool empty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute())
            {
                e.SetAttribute(reader.Name, reader.Value);
            }
            if (empty)
            {
                return e;
            }
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        e.ChildNodes.Add(ReadElement());
                        break;
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                    case XmlNodeType.Whitespace:
                    case XmlNodeType.SignificantWhitespace:
                        e.Value += reader.Value;
                        break;
                    case XmlNodeType.EndElement:
                        return e;
                }
            }
            throw new EndOfStreamException("The connection ended inside <" + e.TagName + ">");
        }

        static Element Create(string name, string ns)
        {
            if (ns == "jabber:client" && name == "message")
            {
                return new Message();
            }
            if (ns == "jabber:client" && name == "presence")
            {
                return new Presence();
            }
            if (ns == "jabber:client" && name == "iq")
            {
                return new IQ();
            }
            if (ns == "vcard-temp" && name == "vCard")
            {
                return new Vcard();
            }
            if (ns == "vcard-temp" && name == "PHOTO")
            {
                return new Photo();
            }
            return new Element(name);
        }
    }
}
