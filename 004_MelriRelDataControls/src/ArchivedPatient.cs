/*
 * Button-edit over archived patients. It overrides only the data source, so code lookup, quick-add
 * and the form caption keep the base control's behaviour.
 */
using System.ComponentModel;
using MelriRel.BussinessManager.ListData;
using WinApp.Editors;
using WinApp.Editors.Controls;

namespace MelriRel.DataControls
{
    /// <summary>
    /// ToolboxItem(true) shows this control in the designer toolbox.
    /// </summary>
    [ToolboxItem(true)]
    public class ArchivedPatient : BaseButtonEdit
    {
        protected override object DataSource
        {
            get
            {                
                return (ArchivedPatientList.GetList());
            }
        }
    }
}
