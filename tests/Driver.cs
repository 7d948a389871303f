using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Fenvivia.RealScan.FlashDrivePrep.Tests
{
    /// <summary>
    /// Works the program's windows from a scenario as a user would: each step waits for an open
    /// enabled form that it matches (by type name, or by the text of a message box), then acts on it. The
    /// steps run in order on a timer of the UI thread, also while a modal dialog is up.
    /// </summary>
    public static class Driver
    {
        private static readonly Queue<KeyValuePair<string, Action<Form>>> steps = new Queue<KeyValuePair<string, Action<Form>>>();
        private static Timer timer;
        private static Form matchedBefore;

        public static void When(string formTypeOrText, Action<Form> act)
        {
            steps.Enqueue(new KeyValuePair<string, Action<Form>>(formTypeOrText, act));
            if (timer == null)
            {
                timer = new Timer();
                timer.Interval = 300;
                timer.Tick += OnTick;
                timer.Start();
            }
        }

        /// <summary>
        /// Every text shown by the form and its controls, a message box's message included.
        /// </summary>
        public static string TextOf(Control control)
        {
            string text = control.Text;
            FieldInfo message = control.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (message != null)
                text += "\n" + message.GetValue(control);
            foreach (Control child in control.Controls)
                text += "\n" + TextOf(child);
            return text;
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).First();
        }

        /// <summary>
        /// Clicks the button whose text (without its '&amp;') is the given one.
        /// </summary>
        public static void Click(Form form, string buttonText)
        {
            Button button = All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == buttonText);
            button.PerformClick();
        }

        /// <summary>
        /// Chooses the item as a user does, so that SelectionChangeCommitted is raised too.
        /// </summary>
        public static void Choose(ComboBox box, string item)
        {
            box.SelectedItem = item;
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Puts first on PATH a viewer of this name that records in "viewed" what it was asked
        /// to show.
        /// </summary>
        public static void RecordViewer(string name)
        {
            System.IO.File.WriteAllText(name, "#!/bin/sh\necho \"$@\" > viewed\n");
            System.Diagnostics.Process.Start("chmod", "+x " + name).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", System.IO.Directory.GetCurrentDirectory() + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        public static void ClickLink(Form form, string name)
        {
            LinkLabel link = Get<LinkLabel>(form, name);
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        private static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        public static bool Done
        {
            get { return steps.Count == 0; }
        }

        private static void OnTick(object sender, EventArgs e)
        {
            if (steps.Count == 0)
                return;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                string match = steps.Peek().Key;
                if (form.Visible && form.Enabled && (form.GetType().Name == match || TextOf(form).Contains(match)))
                {
                    // A form is acted on once it has matched on two ticks in a row, so that the
                    // work it starts on being shown (the main window's loading) has begun.
                    if (form != matchedBefore)
                    {
                        matchedBefore = form;
                        return;
                    }
                    matchedBefore = null;
                    Console.WriteLine("step: " + match);
                    Action<Form> act = steps.Dequeue().Value;
                    // Run after this tick, so that a modal dialog the action opens does not hold
                    // up the timer.
                    form.BeginInvoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            act(form);
                        }
                        catch (Exception ex)
                        {
                            Console.Error.WriteLine(ex);
                            Environment.Exit(2);
                        }
                    }));
                    return;
                }
            }
        }
    }
}
