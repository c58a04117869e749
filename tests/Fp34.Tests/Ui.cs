using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fp34.Tests
{
    /// <summary>
    /// Drives the program's forms as the designer wires them: private handlers are called by
    /// reflection, and a timer answers the dialogs they open (Mono's message boxes and common
    /// dialogs are forms in Application.OpenForms).
    /// </summary>
    static class Ui
    {
        // Only the innermost Run answers, so that a dialog opened by an answer is its own.
        static int depth;

        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object target, string field)
        {
            Type type = target.GetType();
            while (type.GetField(field, Any) == null) type = type.BaseType;
            return (T)type.GetField(field, Any).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, Any).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Calls a Click-style handler with the control's form as sender.</summary>
        public static void Click(Form form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Runs act. Each form that opens meanwhile is handed once to answer; a message box is
        /// recorded as "caption: text" and, unless answer closed it, closed with OK.
        /// </summary>
        public static List<string> Run(Action act, Action<Form> answer = null)
        {
            var boxes = new List<string>();
            int level = ++depth;
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var answered = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    if (level != depth) return;
                    answered.RemoveWhere(f => !f.Visible);
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (before.Contains(form) || !form.Visible || !answered.Add(form)) continue;
                        // Answered from the message loop, not inside Tick, so that the timer
                        // ticks again in a dialog the answer opens.
                        form.BeginInvoke((Action)(() =>
                        {
                            bool box = form.GetType().Name == "MessageBoxForm";
                            if (box) boxes.Add(form.Text + ": " + Get<string>(form, "msgbox_text"));
                            answer?.Invoke(form);
                            if (box && form.DialogResult == DialogResult.None) form.DialogResult = DialogResult.OK;
                        }));
                    }
                };
                timer.Start();
                try
                {
                    act();
                }
                finally
                {
                    depth--;
                }
            }
            return boxes;
        }

        /// <summary>Accepts a common dialog: a file dialog with fileName, a print dialog as it is.</summary>
        public static void Accept(Form dialog, string fileName = null)
        {
            object owner = dialog.GetType().GetField("owner", Any)?.GetValue(dialog);
            if (owner is FileDialog)
            {
                Get<ComboBox>(owner, "fileNameComboBox").Text = fileName;
                Get<Button>(owner, "openSaveButton").PerformClick();
            }
            else if (owner is PrintDialog)
                Get<Button>(owner, "accept_button").PerformClick();
        }

        /// <summary>A left click at p, sent as the window messages a real click gives.</summary>
        public static void MouseClick(Control control, Point p)
        {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", Any);
            IntPtr at = (IntPtr)((p.Y << 16) | (p.X & 0xFFFF));
            wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x201, (IntPtr)1, at) });
            wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x202, IntPtr.Zero, at) });
        }

        /// <summary>
        /// Activates a form as a window manager does (WM_ACTIVATE): under Xvfb without one, a
        /// shown form is never activated.
        /// </summary>
        public static void Activate(Form form)
        {
            foreach (int state in new[] { 0, 1 })
                typeof(Control).GetMethod("WndProc", Any).Invoke(form, new object[] { Message.Create(form.Handle, 0x0006, (IntPtr)state, IntPtr.Zero) });
        }

        /// <summary>A journal record as the logger writes it: fields 0-12, the sensor slots, an end field.</summary>
        public static string Record(DateTime time, string latitude, string longitude, params string[] slots)
        {
            return string.Join(",", new[] { "FP34", "A", time.ToString("HHmmss"), time.Day.ToString("00"), time.Month.ToString("00"),
                time.Year.ToString(), latitude, "N", longitude, "E", "0.0", "0.0", "8" }.Concat(slots).Concat(new[] { "" }));
        }

        public static string Journal(string name, IEnumerable<string> records)
        {
            string path = Path.Combine(Path.GetTempPath(), "fp34-tests", Guid.NewGuid().ToString("N"), name + ".txt");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, string.Concat(records.Select(r => r + "\r\n")));
            return path;
        }

        /// <summary>Loads a journal file into frmPribor through its own "Открыть файл".</summary>
        public static List<string> Open(frmPribor pribor, string path)
        {
            return Run(() => Click(pribor, "button2_Click"), f => Accept(f, path));
        }
    }
}
