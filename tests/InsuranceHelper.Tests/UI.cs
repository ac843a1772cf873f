using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace InsuranceHelper.Tests
{
    /// <summary>Drives the forms as an agent would: finds controls, waits, answers dialogs.</summary>
    static class UI
    {
        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Invoke(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    m.Invoke(target, args);
                    return;
                }
            }
            throw new MissingMethodException(method);
        }

        /// <summary>Runs the message loop until the condition holds (at most ten seconds).</summary>
        public static void Pump(Func<bool> until, Func<string> state = null)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Xunit.Assert.True(until(), "the window did not get there in time" + (state == null ? "" : ": " + state()));
        }

        /// <summary>Runs the message loop a while, so the forms' own worker threads get to their end.</summary>
        public static void Settle(int milliseconds = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            Pump(() => DateTime.Now > end);
        }

        public static IEnumerable<Control> All(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (var y in All(x)) yield return y;
            }
        }

        /// <summary>Answers the next window that opens for which answer returns true.</summary>
        public static System.Windows.Forms.Timer Answer(Func<Form, bool> answer, int interval = 100)
        {
            var timer = new System.Windows.Forms.Timer { Interval = interval };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Visible && answer(f))
                    {
                        timer.Stop();
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Clicks the button with this text on the next message box, and tells its message.</summary>
        public static System.Windows.Forms.Timer AnswerMessageBox(string button, Action<string> seen = null)
        {
            return Answer(f =>
            {
                var b = All(f).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == button && f.GetType().Name.Contains("MessageBox"));
                if (b == null) return false;
                if (seen != null)
                    seen(string.Join("|", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f))));
                b.PerformClick();
                return true;
            });
        }

        /// <summary>Answers the next file dialog (open or save) with the given path.</summary>
        public static System.Windows.Forms.Timer AnswerFileDialog(string path)
        {
            return Answer(f =>
            {
                var all = All(f).ToList();
                var box = all.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                var ok = all.OfType<Button>().FirstOrDefault(b => b.Text.Contains("Save") || b.Text.Contains("Open") || b.Text.Contains("保存") || b.Text.Contains("打开"));
                if (box == null || ok == null) return false;
                box.Text = path;
                ok.PerformClick();
                return true;
            }, 10);   // at once: under Xvfb, Mono's dialog breaks the next one if it has drawn its file list
        }
    }
}
