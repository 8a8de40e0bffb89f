// Loads the custom field design surface: its root is an empty form that the field templates are placed on.
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement.Loader
{
    public class CodeDomHostLoader : BasicDesignerLoader
    {
        protected override void PerformLoad(IDesignerSerializationManager serializationManager)
        {
            var root = (Form)LoaderHost.CreateComponent(typeof(Form));
            root.BackColor = Color.White;
            root.Text = string.Empty;
            root.Size = new Size(807, 322);
        }

        // The layout is saved from the templates by the designer's caller, not serialised here.
        protected override void PerformFlush(IDesignerSerializationManager serializationManager) { }
    }
}
