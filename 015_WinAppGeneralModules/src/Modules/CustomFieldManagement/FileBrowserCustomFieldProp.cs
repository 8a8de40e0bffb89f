/*
 * Defines the file-browser kind of custom field, edited with FileBrowseButtonEdit. Its display
 * text is produced by the file-browse repository item's static helper rather than from data in the
 * data context.
 */
using System;
using System.Windows.Forms;

using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;
using WinApp.DataHelpers;
using DevExpress.XtraEditors.Repository;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class FileBrowserCustomFieldProp : GeneralCustomFieldPropBase
    {
        #region Constructors

        #endregion

        #region ICustomFieldProp Members


        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.FileBrowser; }
        }

        public override Type ControlType
        {
            get { return typeof(FileBrowseButtonEdit); }
        }

        public override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            // Calls are serialized on the shared SynRoot lock, so only one caller at a time runs
            // the static display-text helper through this object.
            lock (SynRoot)
            {
                return RepositoryItemFileBrowseButtonEdit.GetDisplayText(true, editValue);
            }
        }

        #endregion
    }
}
