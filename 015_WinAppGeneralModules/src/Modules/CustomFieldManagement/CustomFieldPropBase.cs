/*
 * Root of the custom field type descriptors. Each subclass states a data type and a control type,
 * and says how to turn stored strings into display text and back; this base class builds the
 * WinForms control or grid repository item from that control type. Factories lists one creator per
 * shipped kind. ToHierarchical reads the descriptors from ICustomFieldService and lists them item
 * by item, adding a group entry after each group. DoValidation checks ranges only for kinds that
 * turn on SupportRange, and AllowEdit uses the same flags to open the length, range and list
 * columns in the field grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Exceptions;
using DevExpress.XtraEditors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;
using WinApp.Resources;
using WinApp.UICommon;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;


namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public abstract class CustomFieldPropBase
    {
        /// <summary>
        /// Lock object that subclasses take around formatting calls on their static, shared
        /// repository items.
        /// </summary>
        protected readonly object SynRoot = new object();
        /// <summary>
        /// Name suffix that marks a nested control type in GetCustomControlTypeName.
        /// </summary>
        private const string CustomFieldControl = "CustomFieldControl";

        public abstract CustomFieldDataTypeID DataTypeID { get; }
        public abstract string Name { get; }
        public abstract Type ControlType { get; }
        public abstract string GroupName { get; }
        public abstract int GroupID { get; }

        public abstract string GetDisplayText(IGMDataContextWrapper dc, string editValue);

        public virtual bool SupportLength
        {
            get { return false; }
        }

        protected virtual bool SupportRange
        {
            get { return false; }
        }

        protected virtual bool IsDropDown
        {
            get { return false; }
        }

        /// <summary>
        /// Monetary, number and real number kinds align right; every other kind aligns left.
        /// </summary>
        public HorzAlignment HorzAlignment
        {
            get
            {
                if (DataTypeID == CustomFieldDataTypeID.Monetary
                    || DataTypeID == CustomFieldDataTypeID.Number
                    || DataTypeID == CustomFieldDataTypeID.RealNumber)
                    return HorzAlignment.Far;

                return HorzAlignment.Near;
            }
        }

        public virtual void SetEditValue(Control control, string editValue)
        {
            if (control is BaseEdit edit)
                edit.EditValue = editValue;
        }

        /// <summary>
        /// Returns null for a control that is not a BaseEdit and for a null edit value; otherwise
        /// returns the value's ToString.
        /// </summary>
        public virtual string GetEditValue(IGMDataContextWrapper dc, Control control)
        {
            if (!(control is BaseEdit edit))
                return null;

            var o = edit.EditValue;

            return o?.ToString();
        }

        /// <summary>
        /// A null control gives an empty string.
        /// </summary>
        public virtual string GetDisplayText(Control control)
        {
            return control != null ? control.Text : string.Empty;
        }

        public virtual string GetDataByText(IGMDataContextWrapper dc, int? fieldID, string text)
        {
            return text;
        }

        public Bitmap GetIcon()
        {
            return IconHelper.GetIcon(ControlType);
        }

        /// <summary>
        /// ControlType needs a public parameterless constructor; if the created object is not a
        /// Control, this returns null.
        /// </summary>
        public virtual Control CreateControl(SlimCustomTabField field)
        {
            if (!(Activator.CreateInstance(ControlType) is Control control))
                return null;

            if (control is WinApp.Editors.Controls.BaseButtonEdit replacement)
                replacement.IgnoreCheckingCodeOnChanging = false;

            // Empty NullText keeps an unset value blank instead of showing the editor's default
            // null text.
            if (control is BaseEdit edit)
                edit.Properties.NullText = string.Empty;

            if (control is BaseControl baseControl)
                baseControl.ToolTip = field?.Prompt;

            // An underscore followed by a new GUID in N format (32 hex digits) gives each control
            // a unique name.
            control.Name = "_" + Guid.NewGuid().ToString("N");

            // Size is applied only when the field reports one; otherwise the control keeps its
            // default size.
            if (field?.HasSize == true)
                control.Size = field.Size;

            return control;
        }

        /// <summary>
        /// Finds the repository item type by naming convention: "RepositoryItem" plus the control
        /// name, in the control's namespace and assembly. For example, TextEdit in
        /// DevExpress.XtraEditors resolves to DevExpress.XtraEditors.RepositoryItemTextEdit.
        /// </summary>
        public virtual RepositoryItem Create_RI_Editor(SlimCustomTabField field)
        {
            bool isNestedType;
            var riTypeName = GetCustomControlTypeName(ControlType, out isNestedType);

            RepositoryItem ri;

            // A nested type reports its outer class's namespace. So for nested controls the
            // repository item is looked up beside the base type, in the base type's namespace and
            // assembly.
            if (isNestedType)
            {
                var riType = ControlType.BaseType.Namespace + ".RepositoryItem" + riTypeName;

                ri = Activator.CreateInstance(ControlType.BaseType.Assembly.FullName, riType).Unwrap()
                    as RepositoryItem;
            }
            else
            {
                var riType = ControlType.Namespace + ".RepositoryItem" + riTypeName;

                ri = Activator.CreateInstance(ControlType.Assembly.FullName, riType).Unwrap()
                    as RepositoryItem;
            }

            // Empty null text matches what CreateControl sets on the control.
            ri.NullText = string.Empty;

            return ri;
        }

        /// <summary>
        /// Builds a preview field named after the kind for the designer template. Kinds with
        /// SupportLength get a default length of 100, others get none. The template then receives
        /// both the field and the control.
        /// </summary>
        public void CreateControlToTemplate(CustomFieldTemplate template)
        {
            template.Label.Text = Name;

            var f = new SlimCustomTabField
            {
                Name = Name,
                DataTypeID = (int) DataTypeID,
                Length = SupportLength ? 100 : (int?) null
            };
            var c = CreateControl(f);

            template.CustomField = f;
            template.AddControl(c, true);
        }

        /// <summary>
        /// Examples: a nested type Outer+ComboBoxCustomFieldControl gives ComboBox with
        /// isNestedType true, and DevExpress.XtraEditors.TextEdit gives TextEdit with isNestedType
        /// false. A nested type whose name does not end in CustomFieldControl is split on dots as
        /// if it were not nested.
        /// </summary>
        public static string GetCustomControlTypeName(Type type, out bool isNestedType)
        {
            isNestedType = false;

            if (type.FullName.Contains("+") && type.FullName.EndsWith(CustomFieldControl))
            {
                isNestedType = true;
                return type.FullName.Split('+').Last().Replace(CustomFieldControl, "");
            }

            return type.FullName.Split('.').Last();
        }

        /// <summary>
        /// Each get builds a new list of fourteen creators, and each creator makes a new
        /// descriptor. UnknownCustomFieldProp is not in the list.
        /// </summary>
        public static List<Func<CustomFieldPropBase>> Factories
        {
            get
            {
                return new List<Func<CustomFieldPropBase>>
                {
                    ()=> new TextCustomFieldProp(),
                    ()=> new MonetaryCustomFieldProp(),
                    ()=> new NumberCustomFieldProp(),
                    ()=> new RealNumberCustomFieldProp(),
                    ()=> new DateCustomFieldProp(),
                    ()=> new SocialSecurityCustomFieldProp(),
                    ()=> new PhoneCustomFieldProp(),

                    ()=> new MultiSelectionComboBoxProp(),
                    ()=> new ComboBoxCustomFieldProp(),
                    ()=> new DropDownListCustomFieldProp(),

                    ()=> new MultimediaCustomFieldProp(),
                    ()=> new InternetLinkCustomFieldProp(),
                    ()=> new RichTextBoxCustomFieldProp(),
                    ()=> new FileBrowserCustomFieldProp(),                   
                };
            }
        }

        /// <summary>
        /// Groups appear in order of first appearance. Each group's items are followed by one group
        /// entry built from its last item; for example, A and B in Commons and C in another group
        /// give A, B, group(B), C, group(C).
        /// </summary>
        public static List<TResult> ToHierarchical<TResult>(
            Func<CustomFieldPropBase, TResult> convertItem,
            Func<CustomFieldPropBase, TResult> convertGroup)
        {
            var ret = new List<TResult>();

            var props = L.Get<ICustomFieldService>().FindProperties().ToList();

            foreach (var groupName in props.Select(c => c.GroupName).Distinct())
            {
                bool added = false;

                CustomFieldPropBase lpc = null;

                foreach (var prop in props.Where(c => c.GroupName == groupName))
                {
                    ret.Add(convertItem(prop));

                    added = true;
                    lpc = prop;
                }

                if (added) 
                    ret.Add(convertGroup(lpc));
            }

            return ret;
        }

        public virtual DefaultPropertyGridSelectedObject CreatePropertyGridSelectedObject(
            CustomFieldTemplate templateControl)
        {
            return new DefaultPropertyGridSelectedObject(templateControl);
        }

        /// <summary>
        /// Returns an empty state when the kind has no range or when either end is blank, so only a
        /// complete range reaches DoValidationCore.
        /// </summary>
        public ModelStateDictionary DoValidation(CustomTabField field)
        {
            if (!SupportRange)
                return new ModelStateDictionary();

            if (StringHelper.IsBlank(field.RangeStart)
                || StringHelper.IsBlank(field.RangeEnd))
            {
                return new ModelStateDictionary();
            }
            
            return DoValidationCore(field);
        }

        protected virtual ModelStateDictionary DoValidationCore(CustomTabField field)
        {
            return new ModelStateDictionary();
        }
        
        /// <summary>
        /// An empty but non-null list still counts as having data.
        /// </summary>
        protected static bool HasDropDownData(SlimCustomTabField col)
        {
            return col.FieldListDatas != null;
        }

        internal void AllowEdit(
            GridColumn colLength, 
            GridColumn colRangeStart, 
            GridColumn colRangeEnd,
            GridColumn colListNames)
        {
            // A column the kind does not use becomes read-only but keeps its current visibility; a
            // column it uses becomes editable and is also shown.
            AllowEdit(colLength, SupportLength);
            AllowEdit(colRangeStart, SupportRange);
            AllowEdit(colRangeEnd, SupportRange);
            AllowEdit(colListNames, IsDropDown);
        }

        private void AllowEdit(GridColumn column, bool editable)
        {
            column.OptionsColumn.AllowEdit = editable;

            if (editable)
                column.Visible = true;
        }
    }
}
