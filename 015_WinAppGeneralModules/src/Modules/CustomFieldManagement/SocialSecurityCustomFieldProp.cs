/*
 * Describes the social security custom field on SSNTextEdit. Display text comes from one static
 * RepositoryItemSSNTextEdit shared by every instance.
 */
using System;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class SocialSecurityCustomFieldProp : GeneralCustomFieldPropBase
    {
        private static readonly WinApp.Editors.Controls.RepositoryItemSSNTextEdit _ri = new RepositoryItemSSNTextEdit();

        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.SocialSecurity; }
        }

        public override Type ControlType
        {
            get { return typeof (SSNTextEdit); }
        }

        public override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            lock (SynRoot)
            {
                // Formats with the shared repository item while SynRoot is held. Typed text is
                // stored as it is, because GetDataByText is inherited from the base class.
                return _ri.GetDisplayText(editValue);
            }
        }
    }
}
