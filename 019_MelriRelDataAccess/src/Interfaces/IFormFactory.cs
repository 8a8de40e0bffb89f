// Dialogs the data and business layers open through the client; services bind EmptyFormFactory, which opens none.
using WinApp.Editors.Forms;

namespace MelriRel.DataAccess.Interfaces
{
    public interface IFormFactory
    {
        // A browser dialog showing the HTML the CyreVel single sign-on returned.
        IShowDialog CreateCyreVelWebBrowserDialog(string html);

        // The dialog that adds a text-lab report name.
        ILabReportNameDialog CreateLabReportNameDialog();
    }

    public interface ILabReportNameDialog : IShowDialog
    {
        // Starts a new row with the HL7 report name and the text-lab category ID.
        void AddNewRow(System.Tuple<string, int?> nameAndCategoryID);

        // The report name the dialog created, or null.
        MelriRel.DataAccess.Entities.TextLabReportName CreatedHL7ReportName { get; }
    }

    public class EmptyFormFactory : IFormFactory
    {
        public static readonly EmptyFormFactory Instance = new EmptyFormFactory();

        private EmptyFormFactory()
        {
        }

        public IShowDialog CreateCyreVelWebBrowserDialog(string html)
        {
            return null;
        }

        public ILabReportNameDialog CreateLabReportNameDialog()
        {
            return null;
        }
    }
}
