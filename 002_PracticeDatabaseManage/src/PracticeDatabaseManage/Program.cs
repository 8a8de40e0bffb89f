// The tool's start: wires the services, reads the practice list connection and opens MainForm.
using System;
using System.Windows.Forms;
using MelriRel;
using MelriRel.BussinessManager.PatientNotes;
using MelriRel.DataAccess.Interfaces;
using PracticeDatabaseManage.Common;
using WinApp.DataAccess;
using WinApp.Editors;

namespace PracticeDatabaseManage
{
    public static class Program
    {
        // The practice list database: it registers the practices and holds the tool's Login table.
        public static string PracticeConnectString;

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            WinApp.Editors.DXUtil.DXHelper.InitilizateDevexpress(true);
            NinjectionHelper.InjectWinForm(EmptyNoteFactory.Instance, EmptyCommandPopup.Instance, EmptyFormFactory.Instance).Bind<IDBBackupSetting>().To<DBBackupSetting>();
            PracticeConnectString = PracticeDBHelper.GetPracticeListConnectionString();
            if (string.IsNullOrEmpty(PracticeConnectString))
            {
                MessageBox.Show("No practice list database is set: write its connection string in " + PracticeDBHelper.PracticeDBConnectionPath + ".", "Practice Database Manage");
                return;
            }
            Application.Run(new MainForm());
        }
    }
}
