// Stand-in for Internet Explorer's DOM (the mshtml interop library), which does not exist off
// Windows. It keeps the document tree in HtmlAgilityPack: getElementById, frames, innerHTML,
// createElement/appendChild and insertAdjacentHTML change the document for real. It runs no
// JavaScript: a script element or execScript only lands in the document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;

namespace mshtml
{
    public interface IHTMLDOMNode
    {
        IHTMLDOMNode appendChild(IHTMLDOMNode newChild);
    }

    public interface IHTMLElement
    {
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);
        object getAttribute(string strAttributeName, int lFlags = 0);
        string innerHTML { get; set; }
        string innerText { get; }
        string outerHTML { get; }
        string id { get; }
        object children { get; }
        void insertAdjacentHTML(string where, string html);
        IHTMLElement appendChild(IHTMLElement newChild);
    }

    public interface IHTMLInputElement
    {
        string defaultValue { get; set; }
    }

    public interface IHTMLTable
    {
        IHTMLElementCollection rows { get; }
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; }
        object item(object name = null, object index = null);
        object tags(object tagName);
    }

    public interface IHTMLFramesCollection2
    {
        int length { get; }
        object item(ref object pvarIndex);
    }

    public interface IHTMLWindow2
    {
        IHTMLDocument2 document { get; }
        string name { get; set; }
        object external { get; }
        object execScript(string code, string language = "JScript");
    }

    public interface IHTMLDocument2
    {
        string title { get; }
        string url { get; set; }
        IHTMLElement body { get; }
        IHTMLElementCollection all { get; }
        FramesCollection frames { get; }
        IHTMLWindow2 parentWindow { get; }
        IHTMLElement createElement(string eTag);
    }

    public interface DispHTMLDocument : IHTMLDocument2
    {
    }

    /// <summary>One loaded page, with the windows of its frames.</summary>
    public class HTMLDocument : DispHTMLDocument
    {
        public readonly HtmlDocument Html;
        private readonly HTMLWindow window;

        public HTMLDocument(string html, string url)
        {
            // innerHTML/outerHTML give tag and attribute names in the case the page wrote them
            Html = new HtmlDocument { OptionOutputOriginalCase = true };
            Html.LoadHtml(html ?? "");
            this.url = url;
            window = new HTMLWindow(this);
            frames = new FramesCollection();
        }

        public string url { get; set; }
        public string URLUnencoded { get { return Uri.UnescapeDataString(url ?? ""); } }
        public FramesCollection frames { get; private set; }
        public IHTMLWindow2 parentWindow { get { return window; } }

        public string title
        {
            get
            {
                var t = Html.DocumentNode.SelectSingleNode("//title");
                return t == null ? "" : HtmlEntity.DeEntitize(t.InnerText).Trim();
            }
        }

        public IHTMLElement body
        {
            get { return HTMLElement.Of(Html.DocumentNode.SelectSingleNode("//body") ?? Html.DocumentNode.SelectSingleNode("//frameset") ?? Html.DocumentNode); }
        }

        public IHTMLElementCollection all
        {
            get { return new HTMLElementCollection(Html.DocumentNode.Descendants().Where(n => n.NodeType == HtmlNodeType.Element)); }
        }

        public IHTMLElement createElement(string eTag)
        {
            return HTMLElement.Of(Html.CreateElement(eTag));
        }

        public IHTMLElement getElementById(string v)
        {
            return HTMLElement.Of(Html.DocumentNode.Descendants().FirstOrDefault(n => n.GetAttributeValue("id", null) == v));
        }

        public IHTMLElementCollection getElementsByName(string v)
        {
            return new HTMLElementCollection(Html.DocumentNode.Descendants().Where(n => n.GetAttributeValue("name", null) == v));
        }

        public IHTMLElementCollection getElementsByTagName(string v)
        {
            return new HTMLElementCollection(Html.DocumentNode.Descendants(v.ToLower()));
        }
    }

    /// <summary>The window of a document; execScript keeps the script in its document.</summary>
    public class HTMLWindow : IHTMLWindow2
    {
        private readonly HTMLDocument doc;

        public HTMLWindow(HTMLDocument doc)
        {
            this.doc = doc;
        }

        public IHTMLDocument2 document { get { return doc; } }
        public string name { get; set; }
        /// <summary>The browser host's object for page scripts.</summary>
        public object external { get; set; }

        public object execScript(string code, string language = "JScript")
        {
            var script = doc.createElement("script");
            script.setAttribute("type", "text/" + language.ToLower());
            script.setAttribute("text", code);
            ((IHTMLDOMNode)doc.body).appendChild((IHTMLDOMNode)script);
            return null;
        }
    }

    /// <summary>The windows of a document's frames, by position or name.</summary>
    public class FramesCollection : IHTMLFramesCollection2
    {
        public readonly List<IHTMLWindow2> Windows = new List<IHTMLWindow2>();

        public int length { get { return Windows.Count; } }

        public object item(ref object pvarIndex)
        {
            return item(pvarIndex);
        }

        public object item(object pvarIndex)
        {
            if (pvarIndex is string)
                return Windows.FirstOrDefault(w => w.name == (string)pvarIndex);
            int i = Convert.ToInt32(pvarIndex);
            return i >= 0 && i < Windows.Count ? Windows[i] : null;
        }
    }

    /// <summary>An element of a document.</summary>
    public class HTMLElement : IHTMLElement, IHTMLDOMNode, IHTMLTable, IHTMLInputElement
    {
        public readonly HtmlNode Node;

        private HTMLElement(HtmlNode node)
        {
            Node = node;
        }

        public static HTMLElement Of(HtmlNode node)
        {
            return node == null ? null : new HTMLElement(node);
        }

        public string id
        {
            get { return Node.GetAttributeValue("id", ""); }
        }

        public string innerHTML
        {
            get { return Node.InnerHtml; }
            set { Node.InnerHtml = value; }
        }

        public string innerText
        {
            get { return HtmlEntity.DeEntitize(Node.InnerText); }
        }

        public string outerHTML { get { return Node.OuterHtml; } }

        public string defaultValue
        {
            get { return Node.GetAttributeValue("value", ""); }
            set { Node.SetAttributeValue("value", value); }
        }

        /// <summary>"text" is a script's code; any other name is the attribute.</summary>
        public void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1)
        {
            if (strAttributeName == "text")
            {
                Node.RemoveAllChildren();
                Node.AppendChild(Node.OwnerDocument.CreateTextNode(Convert.ToString(AttributeValue)));
            }
            else
            {
                Node.SetAttributeValue(strAttributeName, Convert.ToString(AttributeValue));
            }
        }

        public object getAttribute(string strAttributeName, int lFlags = 0)
        {
            return Node.GetAttributeValue(strAttributeName, null);
        }

        public object children
        {
            get { return new HTMLElementCollection(Node.ChildNodes.Where(n => n.NodeType == HtmlNodeType.Element)); }
        }

        public IHTMLElementCollection rows
        {
            get { return new HTMLElementCollection(Node.Descendants("tr").Where(tr => tr.Ancestors("table").FirstOrDefault() == Node)); }
        }

        public IHTMLDOMNode appendChild(IHTMLDOMNode newChild)
        {
            Node.AppendChild(((HTMLElement)newChild).Node);
            return newChild;
        }

        IHTMLElement IHTMLElement.appendChild(IHTMLElement newChild)
        {
            Node.AppendChild(((HTMLElement)newChild).Node);
            return newChild;
        }

        public void insertAdjacentHTML(string where, string html)
        {
            var fragment = new HtmlDocument();
            fragment.LoadHtml(html);
            var nodes = fragment.DocumentNode.ChildNodes.ToList();
            switch (where.ToLower())
            {
                case "beforebegin":
                    foreach (var n in nodes) Node.ParentNode.InsertBefore(n, Node);
                    break;
                case "afterbegin":
                    for (int i = nodes.Count - 1; i >= 0; i--) Node.PrependChild(nodes[i]);
                    break;
                case "beforeend":
                    foreach (var n in nodes) Node.AppendChild(n);
                    break;
                case "afterend":
                    for (int i = nodes.Count - 1; i >= 0; i--) Node.ParentNode.InsertAfter(nodes[i], Node);
                    break;
                default:
                    throw new ArgumentException("insertAdjacentHTML: " + where);
            }
        }
    }

    /// <summary>A list of elements, by position, or by id or name.</summary>
    public class HTMLElementCollection : IHTMLElementCollection
    {
        private readonly List<HtmlNode> nodes;

        public HTMLElementCollection(IEnumerable<HtmlNode> nodes)
        {
            this.nodes = nodes.ToList();
        }

        public int length { get { return nodes.Count; } }

        public object item(object name = null, object index = null)
        {
            if (name is string)
            {
                var named = nodes.Where(n => n.GetAttributeValue("id", null) == (string)name || n.GetAttributeValue("name", null) == (string)name).ToList();
                int at = index == null || index == Type.Missing ? 0 : Convert.ToInt32(index);
                return at < named.Count ? HTMLElement.Of(named[at]) : null;
            }
            int i = Convert.ToInt32(name ?? 0);
            return i >= 0 && i < nodes.Count ? HTMLElement.Of(nodes[i]) : null;
        }

        public object tags(object tagName)
        {
            return new HTMLElementCollection(nodes.Where(n => n.Name == Convert.ToString(tagName).ToLower()));
        }

        public IEnumerator GetEnumerator()
        {
            return nodes.Select(HTMLElement.Of).GetEnumerator();
        }
    }
}
