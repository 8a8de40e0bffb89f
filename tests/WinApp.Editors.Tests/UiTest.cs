using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WinApp.Editors.Tests
{
    // Runs WinForms code on its own thread and answers the message boxes it shows, as a user would.
    internal static class UiTest
    {
        // Runs the action; every modal dialog that opens meanwhile is closed with the next of the answers
        // (the last one repeats). Returns the captions of the dialogs that were answered.
        public static List<string> Run(Action action, params DialogResult[] answers)
        {
            var shown = new List<string>();
            Exception error = null;
            var thread = new System.Threading.Thread(() =>
            {
                var timer = new Timer { Interval = 50 };
                var known = new HashSet<Form>();
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.InvokeRequired || !form.Modal || known.Contains(form)) continue;
                        known.Add(form);
                        shown.Add(form.Text);
                        var answer = answers.Length == 0 ? DialogResult.OK : answers[Math.Min(shown.Count - 1, answers.Length - 1)];
                        form.DialogResult = answer;
                    }
                };
                timer.Start();
                try { action(); }
                catch (Exception ex) { error = ex; }
                finally { timer.Stop(); timer.Dispose(); }
            });
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("The UI test did not finish.");
            if (error != null)
                throw new Exception("UI test failed: " + error.Message, error);
            return shown;
        }

        // Lets the form's pending messages (Load, Shown, layout) run.
        public static void Pump(int times = 5)
        {
            for (int i = 0; i < times; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "editors-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
