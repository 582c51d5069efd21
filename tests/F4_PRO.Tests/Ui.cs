using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace F4_PRO.Tests
{
    // Driving Windows Forms in tests (Mono under Xvfb).
    static class Ui
    {
        // Runs action; each form it opens on this thread (a message box, or a dialog such as LicForm) is closed as soon as
        // a message loop runs. Returns, in order, each message box's text, or the Name of any other form.
        public static List<string> Closing(Action action)
        {
            // Forms already open before action are left alone and never reported.
            var done = Application.OpenForms.Cast<Form>().ToList();
            var seen = new List<string>();
            // A Forms timer ticks only while a message loop runs on this thread, such as the modal
            // loop a dialog opened by action starts.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only forms created on this thread are closed, since Close must run on the
                    // owning thread.
                    foreach (var form in Application.OpenForms.Cast<Form>().Except(done).Where(f => !f.InvokeRequired).ToList())
                    {
                        // A form with a non-public msgbox_text field counts as a message box and
                        // is reported by that text.
                        var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        seen.Add(text != null ? (string)text.GetValue(form) : form.Name);
                        // Marked done so a later tick before it closes does not report it twice.
                        done.Add(form);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches nested controls too; throws unless exactly one control has this name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string button)
        {
            Find<Button>(parent, button).PerformClick();
        }
    }
}
