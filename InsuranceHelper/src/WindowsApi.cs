using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace InsuranceHelper
{
    /// <summary>
    /// The Windows calls the program makes, in managed code: the ini-file functions and the window
    /// calls.
    /// </summary>
    public static class WindowsApi
    {
        /// <summary>
        /// Copies the key's value from the section of the ini file (def when missing) into retVal,
        /// cut to size - 1 characters, and returns its length.
        /// </summary>
        public static int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
        {
            string value = def ?? "";
            if (File.Exists(filePath))
            {
                string current = null;
                foreach (string raw in File.ReadAllLines(filePath))
                {
                    string line = raw.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        current = line.Substring(1, line.Length - 2).Trim();
                    }
                    else if (current != null && string.Equals(current, section, StringComparison.OrdinalIgnoreCase) && line.Contains("="))
                    {
                        int eq = line.IndexOf('=');
                        if (string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        {
                            value = line.Substring(eq + 1).Trim();
                            break;
                        }
                    }
                }
            }
            if (value.Length > size - 1)
            {
                value = value.Substring(0, Math.Max(0, size - 1));
            }
            retVal.Clear().Append(value);
            return value.Length;
        }

        /// <summary>
        /// Writes the key's value into the section of the ini file, creating the file and section
        /// when missing; a null value removes the key.
        /// </summary>
        public static bool WritePrivateProfileString(string section, string key, string val, string filePath)
        {
            List<string> lines = File.Exists(filePath) ? File.ReadAllLines(filePath).ToList() : new List<string>();
            int start = lines.FindIndex(l => string.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (start < 0)
            {
                if (val == null) return true;
                lines.Add("[" + section + "]");
                start = lines.Count - 1;
            }
            int end = lines.FindIndex(start + 1, l => l.Trim().StartsWith("["));
            if (end < 0) end = lines.Count;
            int at = lines.FindIndex(start + 1, end - start - 1, l => l.Contains("=") && string.Equals(l.Substring(0, l.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase));
            if (at >= 0) lines.RemoveAt(at);
            if (val != null) lines.Insert(at >= 0 ? at : end, key + "=" + val);
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            File.WriteAllLines(filePath, lines);
            return true;
        }

        /// <summary>
        /// Shows (any command but 0) or hides (0) the program's window with this handle.
        /// </summary>
        public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null) return false;
            if (nCmdShow == 0)
            {
                form.Hide();
                return true;
            }
            if (form.WindowState == FormWindowState.Minimized && nCmdShow == (int)SwpFlag.SW_NORMAL)
            {
                form.WindowState = FormWindowState.Normal;
            }
            form.Visible = true;
            return true;
        }

        /// <summary>
        /// Brings the program's window with this handle to the front.
        /// </summary>
        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null) return false;
            form.Activate();
            return true;
        }
    }

    /// <summary>
    /// ShowWindow's commands.
    /// </summary>
    public enum SwpFlag
    {
        SW_NORMAL = 1
    }
}
