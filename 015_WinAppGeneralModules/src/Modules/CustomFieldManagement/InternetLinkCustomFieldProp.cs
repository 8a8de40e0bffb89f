/*
 * Defines the internet-link kind of custom field, edited with HttpUrlEdit. The stored value is the
 * URL itself, so no data lookup is needed to display it.
 */
using System;
using System.Windows.Forms;

using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.Editors.DXUtil.Extensions;
using DevExpress.XtraEditors.Repository;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class InternetLinkCustomFieldProp : GeneralCustomFieldPropBase
    {
        #region Constructors

        #endregion

        #region ICustomFieldProp Members


        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.InternetLink; }
        }

        public override Type ControlType
        {
            get { return typeof(HttpUrlEdit); }
        }

        public override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
       
            // The display text is the stored value unchanged, and the data context is not used.
            return editValue;
        }

        #endregion
    }
}
