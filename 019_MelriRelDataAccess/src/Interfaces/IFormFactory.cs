// Dialogs the data and business layers open through the client; services bind EmptyFormFactory, which opens none.
using WinApp.Editors.Forms;

namespace MelriRel.DataAccess.Interfaces
{
    public interface IFormFactory
    {
        // A browser dialog showing the HTML the CyreVel single sign-on returned.
        IShowDialog CreateCyreVelWebBrowserDialog(string html);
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
    }
}
