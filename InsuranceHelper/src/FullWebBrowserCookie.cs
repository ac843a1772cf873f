namespace InsuranceHelper
{
    /// <summary>
    /// The cookies that the hosted browser holds for the current page.
    /// </summary>
    public static class FullWebBrowserCookie
    {
        public static string Cookies
        {
            get { return MyApplication.GetCookieHandler(MyApplication.currHostUrl ?? ""); }
        }
    }
}
