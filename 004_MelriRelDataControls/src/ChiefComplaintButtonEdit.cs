/*
 * Provides a button editor for chief complaints. The base class gets the complaint list from
 * ChiefComplaintMgr, reduced to ID, code and name, resolves a typed code to a single entity by
 * that code, and gets a factory for a quick-add form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelriRel.BussinessManager.Guides;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class ChiefComplaintButtonEdit : BaseButtonEdit
    {
        protected override object DataSource => ChiefComplaintMgr.GetList()
            .Select(c => new IDNameCode { ID = c.ID, Code = c.Code, Name = c.Name });

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return ChiefComplaintMgr.GetSingleByCode(code);
        }

        /// <summary>
        /// Picks, from the quick-add forms registered with the IQuickAddHelper service, the factory
        /// whose key is this editor's type.
        /// </summary>
        protected override Func<Form> QuickFormFactory =>
            L.Get<IQuickAddHelper>().GetQuickAddForms()
                .FirstOrDefault(p => p.Key == typeof(ChiefComplaintButtonEdit)).Value;

        protected override string FormCaption => "Chief Complaint";
    }
}
