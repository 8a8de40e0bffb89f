/*
 * Defines the drop-down-list kind of custom field, whose stored value is the ID of a list entry as
 * a string and whose editor is a LookUpEdit. Display text is found either from the list table by
 * ID or from the bound editor. Imported text goes back to an ID by matching the entry name within
 * one field. The standalone control and the grid repository editor are each bound to the field's
 * list entries when the field has any.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using WinApp.DataHelpers;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;
using WinApp.Objects;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class DropDownListCustomFieldProp : GeneralCustomFieldPropBase
    {
        #region Constructors

        #endregion

        #region ICustomFieldProp Members


        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.DropDownList; }
        }

        public override Type ControlType
        {
            get { return typeof(LookUpEdit); }
        }

        public override void SetEditValue(Control control, string editValue)
        {
            // A null edit value leaves the editor's current selection unchanged, because the
            // assignment is skipped.
            var lue = control as LookUpEdit;
            if (lue != null && editValue != null)
            {

                lue.EditValue =  editValue.GetInt();
            }
        }

        public override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {

            // The lookup matches on entry ID only, not on field, and yields null when no entry has
            // that ID.
            return dc.GetEntities<CustomFieldListData>()
                .Where(x => x.ID == editValue.GetInt()).Select(x => x.Name).FirstOrDefault();
        }


        public override string GetDataByText(IGMDataContextWrapper dc, int? fieldID, string text)
        {

            // The name must match exactly and belong to the given field; if several entries match,
            // the first one is used.
            var dataID = dc.GetEntities<CustomFieldListData>()
                .Where(x => x.Name.Equals(text) && x.FieldID == fieldID)
                .Select(x => x.ID)
                .FirstOrDefault();

            // With no match, FirstOrDefault gives the ID type's default, so the result is "0" for
            // an integer ID rather than null.
            return dataID.ToString();
        }

        public override string GetDisplayText(Control control)
        {
            var lue = control as LookUpEdit;
            if (lue == null) return string.Empty;

            // The editor's properties are initialized first so that the key lookup can resolve
            // against the bound list.
            lue.Properties.ForceInitialize();

            if (lue.EditValue != null)
            {

                return lue.Properties.GetDisplayValueByKeyValue(lue.EditValue) == null
                    ? string.Empty
                    : lue.Properties.GetDisplayValueByKeyValue(lue.EditValue).ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is drop down.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is drop down; otherwise, <c>false</c>.
        /// </value>
        protected override bool IsDropDown
        {
            get
            {
                return true;
            }
        }

        public override Control CreateControl(SlimCustomTabField field)
        {
            // The base class creates the control; it is returned unbound when there is no field or
            // the field has no list data.
            var lue = base.CreateControl(field) as LookUpEdit;

            if (field == null)
            {
                return lue;
            }

            if (field.FieldListDatas == null)
            {
                return lue;
            }

            // Each list entry becomes an ID and name pair, and "Name" is given as the display
            // member, so the editor shows names and holds IDs.
            List<IDName> datas = field.FieldListDatas.Select(c => new IDName(c.ID, c.Name)).ToList();

            lue.BindDDL(datas, "Name", true);

            return lue;
        }

        public override RepositoryItem Create_RI_Editor(SlimCustomTabField field)
        {
            // Typed text is capped at the database column length of the list entry name.
            var ri = new RepositoryItemLookUpEdit { MaxLength = DynamicPropertyHelper.GetColumnLength<CustomFieldListData>(x => x.Name) };

            // A missing field or one without drop-down data gets an empty, unbound repository
            // editor.
            if (field == null || !HasDropDownData(field))
            {
                return ri;
            }

            List<IDName> datas = field.FieldListDatas.Select(c => new IDName(c.ID, c.Name)).ToList();

            ri.BindReDDL(datas, "Name");
            return ri;
        }

        public override DefaultPropertyGridSelectedObject CreatePropertyGridSelectedObject(CustomFieldTemplate templateControl)
        {
            // Property editing for the template uses the combobox settings object.
            return new ComboboxPropertyGridSelectedObject(templateControl);
        }

        #endregion
    }
}
