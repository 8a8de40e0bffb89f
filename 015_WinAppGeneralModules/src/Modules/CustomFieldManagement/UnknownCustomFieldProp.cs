/*
 * Fallback kind for an unknown data type: a TextEdit that shows stored text unchanged. It is not
 * listed in Factories.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Enums;


namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class UnknownCustomFieldProp : GeneralCustomFieldPropBase
    {
        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.Unknown; }
        }
 
        public override Type ControlType
        {
            get { return typeof (TextEdit); }
        }

        public override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            return editValue;
        }

        /// <summary>
        /// Ignores the field and returns a plain text repository item, without the empty NullText
        /// or length limit that the other factory methods apply.
        /// </summary>
        public override RepositoryItem Create_RI_Editor(DataAccess.BizEntities.SlimCustomTabField field)
        {
            return new RepositoryItemTextEdit();
        }
    }
}
