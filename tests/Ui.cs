using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DL4c.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would: finds controls by name, clicks them, and
    /// answers the modal dialogs that a click opens.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Starts the main window in English, as the program does with this command line.
        /// </summary>
        public static FormDL4c Open(params string[] args)
        {
            StoreLanguage("English");
            FormDL4c form = new FormDL4c(args);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void StoreLanguage(string strLanguage)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\AlreTix\DL4\Data"))
                key.SetValue("Display Language", strLanguage);
        }

        public static T Find<T>(Control parent, string strName) where T : Control
        {
            return (T)parent.Controls.Find(strName, true)[0];
        }

        public static T Item<T>(FormDL4c form, string strName) where T : ToolStripItem
        {
            return (T)Get(form, strName);
        }

        public static object Get(object obj, string strName)
        {
            return obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        public static object Call(object obj, string strName, params object[] args)
        {
            return obj.GetType().GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obj, args);
        }

        /// <summary>
        /// Lets the window paint what the program invalidated, so that the plot titles, which
        /// the panels set as they paint, are up to date.
        /// </summary>
        public static void Paint()
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the action; each window that it opens (a dialog or a message box) is handed to
        /// answer, in the order they open.
        /// </summary>
        public static void Answering(Action action, params Action<Form>[] answers)
        {
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Queue<Action<Form>> pending = new Queue<Action<Form>>(answers);
            Exception failure = null;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !seen.Contains(f) && f.Visible);
                if (dialog != null && pending.Count > 0)
                {
                    seen.Add(dialog);
                    try
                    {
                        pending.Dequeue()(dialog);
                    }
                    catch (Exception err)
                    {
                        // A failed answer closes its dialog, so that the test ends and reports it.
                        failure = failure ?? err;
                        dialog.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
                throw new Exception("Answering a dialog failed", failure);
            Assert.Empty(pending);
        }

        /// <summary>
        /// An answer that clicks the button whose text is given (e.g. "OK", "Yes", "No").
        /// </summary>
        public static Action<Form> Press(string strButton)
        {
            return dialog => Buttons(dialog).First(b => b.Text.Replace("&", "") == strButton).PerformClick();
        }

        public static IEnumerable<Button> Buttons(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button)
                    yield return (Button)c;
                foreach (Button b in Buttons(c))
                    yield return b;
            }
        }
    }
}
