// Stand-in for Internet Explorer's browser control (AxSHDocVw.AxWebBrowser), which does not exist
// off Windows. Navigate fetches the address over HTTP (keeping the cookies it receives), builds
// the mshtml document with its frames' documents, shows the pages' text, and raises
// DocumentComplete. It runs no JavaScript.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using mshtml;

namespace AxSHDocVw
{
    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);

    public class DWebBrowserEvents2_DocumentCompleteEvent
    {
        public object pDisp;
        public object uRL;

        public DWebBrowserEvents2_DocumentCompleteEvent(object pDisp, object uRL)
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
        }
    }

    public class AxWebBrowser : Control
    {
        private readonly CookieContainer cookies = new CookieContainer();
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        public AxWebBrowser()
        {
            Controls.Add(view);
        }

        /// <summary>The loaded page (an mshtml.HTMLDocument).</summary>
        public object Document { get; private set; }
        public string LocationURL { get; private set; }

        public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;

        /// <summary>The host's object that each page's window offers as window.external.</summary>
        public object ObjectForScripting { get; set; }

        public void Navigate(string url)
        {
            HTMLDocument doc = Load(url, 0);
            Document = doc;
            LocationURL = url;
            if (DocumentComplete != null) DocumentComplete(this, new DWebBrowserEvents2_DocumentCompleteEvent(doc.parentWindow, url));
            var text = new StringBuilder();
            Describe(doc, text);
            view.Text = text.ToString();
        }

        /// <summary>The cookies the browser holds for an address, as a Cookie header.</summary>
        public string GetCookie(string url)
        {
            try { return cookies.GetCookieHeader(new Uri(url)); }
            catch (UriFormatException) { return ""; }
        }

        private HTMLDocument Load(string url, int depth)
        {
            string html;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.CookieContainer = cookies;
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var ms = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(ms);
                    html = Decode(ms.ToArray(), response.ContentType);
                }
            }
            catch (Exception ex)
            {
                html = "<html><head><title>无法显示此页</title></head><body>" + WebUtility.HtmlEncode(url + ": " + ex.Message) + "</body></html>";
            }
            var doc = new HTMLDocument(html, url);
            ((HTMLWindow)doc.parentWindow).external = ObjectForScripting;
            if (depth < 4)
            {
                foreach (var frame in doc.Html.DocumentNode.Descendants().Where(n => (n.Name == "frame" || n.Name == "iframe") && n.GetAttributeValue("src", "") != ""))
                {
                    var child = Load(new Uri(new Uri(url), frame.GetAttributeValue("src", "")).ToString(), depth + 1);
                    child.parentWindow.name = frame.GetAttributeValue("name", "");
                    doc.frames.Windows.Add(child.parentWindow);
                }
            }
            return doc;
        }

        private static string Decode(byte[] bytes, string contentType)
        {
            Match m = Regex.Match(contentType ?? "", "charset=([\\w-]+)", RegexOptions.IgnoreCase);
            if (!m.Success) m = Regex.Match(Encoding.ASCII.GetString(bytes, 0, Math.Min(bytes.Length, 2048)), "charset=[\"']?([\\w-]+)", RegexOptions.IgnoreCase);
            try { return (m.Success ? Encoding.GetEncoding(m.Groups[1].Value) : Encoding.UTF8).GetString(bytes); }
            catch (ArgumentException) { return Encoding.UTF8.GetString(bytes); }
        }

        private static void Describe(HTMLDocument doc, StringBuilder text)
        {
            text.AppendLine("[" + doc.title + "] " + doc.url);
            // one line per table row or block, its texts apart; scripts are not shown
            var blocks = new[] { "tr", "p", "div", "li", "body", "h1", "h2", "h3", "option" };
            var lines = doc.Html.DocumentNode.Descendants().Where(n => n.NodeType == HtmlAgilityPack.HtmlNodeType.Text && n.InnerText.Trim() != ""
                    && !n.Ancestors().Any(a => a.Name == "script" || a.Name == "style" || a.Name == "title"))
                .GroupBy(n => n.Ancestors().FirstOrDefault(a => blocks.Contains(a.Name)))
                .Select(g => string.Join("  ", g.Select(n => WebUtility.HtmlDecode(n.InnerText.Trim()))));
            foreach (string line in lines) text.AppendLine(line);
            foreach (var script in doc.Html.DocumentNode.Descendants("script").Where(n => n.Id != "")) text.AppendLine("<script id=" + script.Id + ">");
            foreach (IHTMLWindow2 w in doc.frames.Windows) Describe((HTMLDocument)w.document, text);
        }
    }
}
