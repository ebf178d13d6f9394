// Part of the stand-in for the agsXMPP library (a small XMPP client written for this project).
using System.Collections.Generic;
using System.Security;
using System.Text;

namespace agsXMPP.Xml.Dom
{
    /// <summary>
    /// An XML element: tag name, attributes, child elements and text. ToString gives the XML.
    /// </summary>
    public class Element
    {
        Dictionary<string, string> attributes = new Dictionary<string, string>();

        public Element(string tagName)
        {
            TagName = tagName;
            ChildNodes = new List<Element>();
        }

        internal Element(string tagName, string ns) : this(tagName)
        {
            Namespace = ns;
            SetAttribute("xmlns", ns);
        }

        public string TagName { get; set; }

        /// <summary>
        /// The text inside the element (null when there is none).
        /// </summary>
        public string Value { get; set; }

        public List<Element> ChildNodes { get; private set; }

        /// <summary>
        /// The element's namespace: declared or inherited when it was read, given when it was made.
        /// </summary>
        internal string Namespace { get; set; }

        public string GetAttribute(string name)
        {
            string value;
            return attributes.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// Sets an attribute; a null value removes it.
        /// </summary>
        public void SetAttribute(string name, string value)
        {
            if (value == null)
            {
                attributes.Remove(name);
            }
            else
            {
                attributes[name] = value;
            }
        }

        /// <summary>
        /// Adds an empty child element. The tag name is written as given, so it may carry
        /// attributes, e.g. "composing xmlns='http://jabber.org/protocol/chatstates'".
        /// </summary>
        public void AddTag(string tagName)
        {
            ChildNodes.Add(new Element(tagName));
        }

        internal Element SelectElement(string tagName)
        {
            return ChildNodes.Find(e => e.TagName == tagName);
        }

        /// <summary>
        /// The text of the first child with the tag name, or null when there is no such child.
        /// </summary>
        internal string GetTag(string tagName)
        {
            Element e = SelectElement(tagName);
            return e == null ? null : e.Value ?? "";
        }

        /// <summary>
        /// Replaces the child with the tag name by one holding the text; null or "" removes it.
        /// </summary>
        internal void SetTag(string tagName, string value)
        {
            ChildNodes.RemoveAll(e => e.TagName == tagName);
            if (!string.IsNullOrEmpty(value))
            {
                Element e = new Element(tagName);
                e.Value = value;
                ChildNodes.Add(e);
            }
        }

        public override string ToString()
        {
            StringBuilder xml = new StringBuilder();
            xml.Append('<').Append(TagName);
            foreach (KeyValuePair<string, string> attribute in attributes)
            {
                xml.Append(' ').Append(attribute.Key).Append("='").Append(SecurityElement.Escape(attribute.Value)).Append('\'');
            }
            if (ChildNodes.Count == 0 && string.IsNullOrEmpty(Value))
            {
                return xml.Append("/>").ToString();
            }
            xml.Append('>').Append(SecurityElement.Escape(Value));
            foreach (Element child in ChildNodes)
            {
                xml.Append(child.ToString());
            }
            return xml.Append("</").Append(TagName.Split(' ')[0]).Append('>').ToString();
        }
    }
}
