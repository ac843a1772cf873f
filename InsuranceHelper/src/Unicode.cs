using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace InsuranceHelper
{
    public static class Unicode
    {
        /// <summary>
        /// Turns the \uXXXX escapes in a text (such as a DWR reply) into their characters.
        /// </summary>
        public static string UnicodeToGB(string text)
        {
            return Regex.Replace(text ?? "", @"\\u([0-9a-fA-F]{4})", m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
        }
    }
}
