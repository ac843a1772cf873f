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
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>Runs the message loop until the condition holds (at most ten seconds).</summary>
        public static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert(until());
        }

        static void Assert(bool ok)
        {
            Xunit.Assert.True(ok, "the window did not get there in time");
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
        public static System.Windows.Forms.Timer Answer(Func<Form, bool> answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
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

        /// <summary>Clicks the button with this text on the next message box.</summary>
        public static System.Windows.Forms.Timer AnswerMessageBox(string button)
        {
            return Answer(f =>
            {
                var b = All(f).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == button && f.GetType().Name.Contains("MessageBox"));
                if (b != null) b.PerformClick();
                return b != null;
            });
        }

        /// <summary>Answers the next file dialog with the given path.</summary>
        public static System.Windows.Forms.Timer AnswerFileDialog(string path)
        {
            return Answer(f =>
            {
                var all = All(f).ToList();
                var box = all.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                var ok = all.OfType<Button>().FirstOrDefault(b => b.Text.Contains("Save") || b.Text.Contains("保存"));
                if (box == null || ok == null) return false;
                box.Text = path;
                ok.PerformClick();
                return true;
            });
        }
    }
}
