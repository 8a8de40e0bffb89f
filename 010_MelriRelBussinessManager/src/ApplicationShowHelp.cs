// Opens the application's help file (<program name>.chm beside the program) on F1.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WinApp.UICommon;

namespace MelriRel.BussinessManager
{
    public class ApplicationShowHelp : IShowHelp
    {
        public void ShowHelp()
        {
            // GetEntryAssembly returns null when the process was started from unmanaged code, so
            // the executing assembly is used as a fallback for the file name.
            Assembly program = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            // The name comes from the assembly file but the folder is the application base
            // directory, so a MelriRel.exe program looks for MelriRel.chm in the base directory.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileNameWithoutExtension(program.Location) + ".chm");
            if (!File.Exists(path))
            {
                // A missing file shows a notice and returns before Process.Start, so nothing is
                // launched.
                MessageBox.Show("The help file is not installed: " + path, "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Process.Start(path);
        }
    }
}
