using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ProjectARC.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: modal dialogs answered once they show, controls by their field names.
    /// </summary>
    internal static class FormDriver
    {
        /// <summary>
        /// Runs an action that opens a modal form, and acts on the last open modal form of the given type once it shows.
        /// </summary>
        public static void Drive(Action open, Type formType, Action<Form> act)
        {
            // The timer ticks on the UI thread only while a message loop runs. The modal form's
            // ShowDialog inside open() provides that loop, so act runs before open() returns.
            var timer = new Timer { Interval = 100 };
            var done = false;
            timer.Tick += (sender, e) =>
            {
                // The newest matching form wins, so a message box over a dialog is found rather
                // than the dialog. Modal and Visible skip forms not yet shown.
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(r => r.Modal && r.Visible && formType.IsInstanceOfType(r));
                if (!done && form != null)
                {
                    // Set before act, because act may open another modal loop whose ticks would
                    // otherwise act a second time.
                    done = true;
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
            try
            {
                open();
            }
            finally
            {
                timer.Dispose();
            }
            // Fails when open() returned without a matching form ever showing.
            Assert.True(done);
        }

        public static T Field<T>(object owner, string name)
        {
            // Reads only private instance fields declared on the owner's own type. A missing name
            // gives a NullReferenceException and a wrong T gives an InvalidCastException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// The one control of the given name among the parent's controls, at any depth.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Throws when no control has the name, or more than one does.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Calls a non-public instance method, as the form's own event or the framework would.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        public static string TempDirectory(string prefix)
        {
            // A fresh GUID per call, so runs and tests never share a folder.
            var directory = Path.Combine(Path.GetTempPath(), prefix + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            return directory;
        }
    }
}
