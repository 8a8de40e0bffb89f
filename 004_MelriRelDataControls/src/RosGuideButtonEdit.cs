/*
 * Button editor for ROS guides, and a sexual orientation lookup that only sets a caption. The
 * button editor lists guides from the guide manager as ID/code/name items. It resolves a typed
 * code to an entity through the same manager. Its quick-add form factory is the one registered for
 * this type in the quick-add helper.
 */
namespace MelriRel.DataControls
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using MelriRel.BussinessManager.Guides;
    using MelriRel.DataAccess.Entities;
    using WinApp.Editors.Controls;
    using WinApp.GeneralModules.Interfaces;
    using WinApp.Objects;
    using WinApp.UICommon;

    public class RosGuideButtonEdit : BaseButtonEdit
    {
        protected override object DataSource => RosGuideMgr.GetList()
            .Select(p => new IDNameCode() {ID = p.ID, Code = p.Code, Name = p.Name});

        protected override WinApp.DataAccess.Interfaces.INameCodeEntity DoGetEntity(string code)
        {
            return RosGuideMgr.GetSingleByCode(code);
        }

        protected override Func<Form> QuickFormFactory =>
            L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(RosGuideButtonEdit)).Value;

        protected override string FormCaption => "Ros Guide";
    }

    /// <summary>
    /// Overrides only the caption, whose text keeps a trailing space.
    /// </summary>
    public class SexualOrientationLookUp : BaseLookUpEdit
    {
        protected override string Caption => "Sexual Orientation ";
    }
}
