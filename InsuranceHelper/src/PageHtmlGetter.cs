using System.Text;
using mshtml;

namespace InsuranceHelper
{
    /// <summary>
    /// Takes a policy's html from the page loaded in the browser.
    /// </summary>
    public static class PageHtmlGetter
    {
        /// <summary>
        /// The page's html followed by the html of each of its frames, depth first.
        /// </summary>
        public static string GetHtmlFromFrames(HTMLDocument doc)
        {
            IHTMLElement root = doc.all.item(0) as IHTMLElement;
            StringBuilder html = new StringBuilder(root == null ? "" : root.outerHTML);
            for (int i = 0; i < doc.frames.length; i++)
            {
                html.Append(GetHtmlFromFrames((HTMLDocument)((IHTMLWindow2)doc.frames.item(i)).document));
            }
            return html.ToString();
        }

        /// <summary>
        /// 平安: the policy page sits in the first frame.
        /// </summary>
        public static string GetHtmlForPA(HTMLDocument doc)
        {
            return GetHtmlFromFrames(FirstFrame(doc));
        }

        /// <summary>
        /// 太平洋 (intranet system): the policy page sits in the first frame.
        /// </summary>
        public static string GetHtmlForTPY(HTMLDocument doc)
        {
            return GetHtmlFromFrames(FirstFrame(doc));
        }

        private static HTMLDocument FirstFrame(HTMLDocument doc)
        {
            return doc.frames.length > 0 ? (HTMLDocument)((IHTMLWindow2)doc.frames.item(0)).document : doc;
        }
    }
}
