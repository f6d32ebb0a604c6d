/*
 * Provides the shared test harness. Units starts stubs/unit.py with python3, linked at Port, and a
 * background thread collects each stdout line into a locked list that Log exposes. UI drives
 * WinForms without input: Run keeps a 50 ms timer going while an action blocks, closing message
 * boxes and passing other forms to a callback. Click invokes a private handler through Run, and
 * Get reads private fields by name. Test parallelization is disabled for the assembly, since every
 * test uses the same port path and Settings.Default.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RTU_Blue_Upgrade.Tests
{
    /// <summary>
    /// The stand-in units of stubs/unit.py on a pseudo-terminal linked at Port; Log holds the
    /// frames they received, one line each: destination, command, the next bytes in hex.
    /// </summary>
    sealed class Units : IDisposable
    {
        public const string Port = "/dev/ttyUSB9";
        readonly Process process;
        readonly List<string> log = new List<string>();

        public Units(string args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Checks each parent of the output directory in turn until one contains stubs/unit.py,
            // which then becomes the process's working directory.
            while (!File.Exists(Path.Combine(dir, "stubs/unit.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            process = Process.Start(new ProcessStartInfo("python3", "stubs/unit.py --link " + Port + " " + args)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            ManualResetEvent ready = new ManualResetEvent(false);
            new Thread(() =>
            {
                for (string line; (line = process.StandardOutput.ReadLine()) != null; ready.Set())
                    lock (log) log.Add(line);
            }) { IsBackground = true }.Start();
            // WaitOne gives up after 5000 ms, and the constructor returns either way.
            ready.WaitOne(5000);
        }

        public string[] Log
        {
            get { lock (log) return log.Skip(1).ToArray(); }
        }

        public void Signal(string name)
        {
            // Sends the named signal with kill. "STOP" freezes the process so that no unit
            // answers, and "CONT" resumes it.
            Process.Start("kill", "-" + name + " " + process.Id).WaitForExit();
        }

        public void Dispose()
        {
            // A stopped process leaves TERM pending, so CONT comes first so that the TERM is acted
            // on and WaitForExit can return.
            Signal("CONT");
            Signal("TERM");
            process.WaitForExit();
        }
    }

    static class UI
    {
        const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// Runs action on this thread while a timer closes each message box as it opens and
        /// records its text; every other open form is handed to onForm at each tick.
        /// </summary>
        public static List<string> Run(Action action, Action<Form> onForm = null)
        {
            List<string> texts = new List<string>();
            // A Forms timer ticks on this thread's message loop, so it fires only while the action
            // is pumping messages, for example inside a modal dialog or message box.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The list is copied first because closing a form changes OpenForms while it is
                // being walked.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Message boxes are found by their internal form type name, and their text by
                    // the msgbox_text field.
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(Get<string>(form, "msgbox_text"));
                        form.Close();
                    }
                    else if (onForm != null)
                        onForm(form);
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing the timer in finally stops it ticking into later tests even when the
                // action throws.
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>Calls a form's private event handler as its control's event would.</summary>
        public static List<string> Click(Form form, string handler, Action<Form> onForm = null)
        {
            // The form is passed as sender with EventArgs.Empty. An exception thrown by the
            // handler arrives wrapped in TargetInvocationException.
            return Run(() => form.GetType().GetMethod(handler, Flags).Invoke(form, new object[] { form, EventArgs.Empty }), onForm);
        }

        public static T Get<T>(object owner, string field)
        {
            // GetField with Instance does not return private fields declared on a base class, so
            // each base type is searched in turn.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, Flags);
                if (info != null)
                    return (T)info.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }
    }
}
