using System;
using System.Configuration;
using System.Drawing;
using InsuranceHelper.Database;

namespace InsuranceHelper
{
    /// <summary>
    /// The program's shared state: the salesman, the agency's switches from App.config, and the
    /// insurer and policy numbers currently in use.
    /// </summary>
    public static class MyApplication
    {
        public static ManInfo UserInfo;
        public static Customize CustomizeInfo;
        public static InsCompInfo CurInsCompInfo;
        public static bool isNewWorkbench;
        public static Icon MyIcon;

        public static string Pin_Getted;
        public static string OtherInfo;
        public static Func<string, string> GetCookieHandler = url => "";
        public static string currHostUrl;

        public static string curTouBaoDanNo;
        public static string curSybaodanNo;
        public static string curJqxbandanNo;
        public static string curBigProposalNo;
        public static string CurCarNo;
        public static string CurApplyMan;

        /// <summary>
        /// Fills the salesman and the switches from the program's settings.
        /// </summary>
        public static void Load()
        {
            var s = ConfigurationManager.AppSettings;
            UserInfo = new ManInfo { manNo = s["manNo"], manId = Convert.ToInt64(s["manId"] ?? "0"), name = s["name"], deptId = s["deptId"] };
            CustomizeInfo = new Customize
            {
                ServerUrl = s["ServerUrl"],
                CompCode = s["CompCode"],
                AllowPrintJS = s["AllowPrintJS"] == "true",
                ShowJs = s["ShowJs"] == "true",
                ShowAddman = s["ShowAddman"] == "true",
                ShowCreateDate = s["ShowCreateDate"] == "true",
                MustShoukuan = s["MustShoukuan"] == "true",
                IsTest = s["IsTest"] == "true"
            };
            isNewWorkbench = s["isNewWorkbench"] == "true";
            MyIcon = (Icon)new System.ComponentModel.ComponentResourceManager(typeof(About)).GetObject("$this.Icon");
        }
    }
}
