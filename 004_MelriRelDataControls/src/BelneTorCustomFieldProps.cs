/*
 * Defines the custom-field property types that plug this program's editors into the shared
 * custom-field framework. The static factory list hands out one constructor per type. Each type
 * names its data-type ID, its editor control and how a stored edit value becomes display text.
 * Whenever the base class builds a standalone control or a grid repository item whose properties
 * implement ICustomFieldDataSource, that data source is bound before the editor is returned. The
 * dictionary types store an entity ID as text, show the entity's name and turn typed text back
 * into that ID.
 */
using System.Collections.Generic;
using WinApp.UICommon;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement;
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess;
using MelriRel.BussinessManager.Dictionaries;
using DevExpress.XtraEditors.Repository;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;

namespace MelriRel.DataControls
{
    public abstract class BelneTorCustomFieldProp : GeneralCustomFieldPropBase
    {
        /// <summary>
        /// Each read builds a new list, with this program's field types first and the base
        /// framework's factories appended after them. Callers can therefore find these types ahead
        /// of the base set, and the base list itself is never changed.
        /// </summary>
        public static IReadOnlyList<Func<CustomFieldPropBase>> BelneTorFactories
        {
            get
            {
                var factories = new List<Func<CustomFieldPropBase>> {
                    () => new DurationCustomFieldProp(),
                    () => new AgeCalculatorCustomFieldProp(),
                    () => new AttorneyCustomFieldProp(),
                    () => new DiagnosisCodeCustomFieldProp(),
                    () => new EmployerCustomFieldProp(),
                    () => new FacilityCustomFieldProp(),
                    () => new GuarantorCustomFieldProp(),
                    () => new InsuranceCustomFieldProp(),
                    () => new LocationCustomFieldProp(),
                    () => new PatientCustomFieldProp(),
                    () => new PatientCodeCustomFieldProp(),
                    () => new PatientTypeCustomFieldProp(),
                    () => new PharmacyCustomFieldProp(),
                    () => new ProcedureCodeCustomFieldProp(),
                    () => new ProviderCustomFieldProp(),
                    () => new ReferringPhysicianCustomFieldProp(),
                    () => new SchoolCustomFieldProp(),
                    () => new EmploymentStatusCustomFieldProp(),
                };
                factories.AddRange(CustomFieldPropBase.Factories);
                return factories;
            }
        }

        public override Control CreateControl(SlimCustomTabField field)
        {
            var ctrl = base.CreateControl(field) as BaseEdit;
            // Only editors whose Properties implement ICustomFieldDataSource get their lookup data
            // loaded here. Any other control is returned as the base made it.
            if (!(ctrl?.Properties is ICustomFieldDataSource itemLukUpEditBase))
            {
                return ctrl;
            }

            // The control's lookup list is filled at creation time, so it can show items as soon
            // as it is placed on a form.
            itemLukUpEditBase.BindDataSource();

            return ctrl;
        }

        /// <summary>
        /// Grid counterpart of CreateControl: it takes the same path, except that the repository
        /// item itself is checked for ICustomFieldDataSource instead of a control's Properties.
        /// </summary>
        public override RepositoryItem Create_RI_Editor(SlimCustomTabField field)
        {
            var repoItem = base.Create_RI_Editor(field);
            if (!(repoItem is ICustomFieldDataSource itemLukUpEditBase))
            {
                return repoItem;
            }

            itemLukUpEditBase.BindDataSource();
            return repoItem;
        }
    }

    public class DurationCustomFieldProp : BelneTorCustomFieldProp
    {
        public override CustomFieldDataTypeID DataTypeID => MelriRelCustomFieldDataTypeID.Duration;

        /// <summary>
        /// The stored value is shown as it is, with no lookup or formatting.
        /// </summary>
        public sealed override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            return editValue;
        }

        public override Type ControlType => typeof(DurationEdit);
    }

    public class AgeCalculatorCustomFieldProp : BelneTorCustomFieldProp
    {
        public override CustomFieldDataTypeID DataTypeID => MelriRelCustomFieldDataTypeID.AgeCalculator;

        public sealed override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            // A blank value gives null here, while the dictionary types below give an empty string
            // for blank input.
            if (StringHelper.IsBlank(editValue))
            {
                return null;
            }

            return AgeCalculatorUserControlHelper.GetDisplayText(editValue, true);
        }

        public override Type ControlType => typeof(AgeCalculatorEdit);
    }

    #region Dictionaries
    /// <summary>
    /// Dictionary-backed fields keep the entity ID as the edit value. Subclasses supply only the
    /// two lookups by ID and by text. Blank handling and parsing stay in the sealed methods.
    /// </summary>
    public abstract class DictionariesCustomFieldProp : BelneTorCustomFieldProp
    {
        /// <summary>
        /// Shared group ID of 300 for every dictionary field type, paired with the group name
        /// "Dictionaries".
        /// </summary>
        public const int Dictionaries = 300;

        public override string GroupName => "Dictionaries";

        public override int GroupID => Dictionaries;

        protected abstract string GetDisplayTextCore(IDataContextWrapper dc, int id);
        
        protected abstract string GetDataByTextCore(IDataContextWrapper dc, string text);

        public sealed override string GetDataByText(IGMDataContextWrapper dc, int? fieldID, string text)
        {
            // Blank text maps to an empty string without querying the dictionary.
            if (StringHelper.IsBlank(text))
            {
                return string.Empty;
            }

            // The general data-context wrapper is cast with "as" to the narrower
            // IDataContextWrapper that the managers take.
            return GetDataByTextCore(dc as IDataContextWrapper, text);
        }

        public sealed override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            if (StringHelper.IsBlank(editValue))
            {
                return string.Empty;
            }

            // The stored text is converted to an int before the lookup. For example, a stored "42"
            // looks up the attorney with ID 42 and shows that attorney's name.
            return GetDisplayTextCore(dc as IDataContextWrapper, NumericHelper.GetInt(editValue));
        }
    }

    public class AttorneyCustomFieldProp : DictionariesCustomFieldProp
    {
        public override CustomFieldDataTypeID DataTypeID => MelriRelCustomFieldDataTypeID.Attorney;

        /// <summary>
        /// Gives the entity's Name, or an empty string when no attorney has this ID.
        /// </summary>
        protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
        {
            var ety = AttorneyMgr.GetSingle(dc, id);
            if (ety != null)
            {
                return ety.Name;
            }

            return string.Empty;
        }

        protected override string GetDataByTextCore(IDataContextWrapper dc, string text)
        {
            // Matching ignores whitespace differences in the name. A hit gives back the ID as text
            // (e.g. 42 → "42"), and no match gives an empty string.
            var ety = AttorneyMgr.GetSingleByWhiteSpaceInsensitiveName(dc, text);
            if (ety != null)
            {
                return ety.ID.ToString();
            }

            return string.Empty;
        }

        public override Type ControlType => typeof(AttorneyButtonEdit);
    }

    public class DiagnosisCodeCustomFieldProp : DictionariesCustomFieldProp
    {
        public override CustomFieldDataTypeID DataTypeID => MelriRelCustomFieldDataTypeID.DiagnosisCode;

        protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
        {
            var ety = DiagnosisCodeMgr.GetSingle(dc, id);
            if (ety != null)
            {
                return ety.Name;
            }

            return string.Empty;
        }

        /// <summary>
        /// Typed text is matched against the ICD9 code, not the name, while GetDisplayTextCore
        /// shows the Name. Typing a code therefore stores an ID that displays as a name.
        /// </summary>
        protected sealed override string GetDataByTextCore(IDataContextWrapper dc, string text)
        {
            var ety = DiagnosisCodeMgr.GetSingleByWhiteSpaceInsensitiveICD9Code(dc, text);
            if (ety != null)
            {
                return ety.ID.ToString();
            }

            return string.Empty;
        }

        public override Type ControlType => typeof(DiagnosisCodeButtonEdit);
    }

    public class EmployerCustomFieldProp : DictionariesCustomFieldProp
    {
        public override CustomFieldDataTypeID DataTypeID => MelriRelCustomFieldDataTypeID.Employer;

        protected override string GetDisplayTextCore(IDataContextWrapper dc, int id)
        {
            var ety = EmployerMgr.GetSingle(dc, id);
            if (ety != null)
            {
                return ety.Name;
            }

            return string.Empty;
        }

        /// <summary>
        /// Same pattern as the attorney lookup: a whitespace-insensitive name match, giving the ID
        /// as text or an empty string.
        /// </summary>
        protected override string GetDataByTextCore(IDataContextWrapper dc, string text)
        {
            var ety = EmployerMgr.GetSingleByWhiteSpaceInsensitiveName(dc, text);
            if (ety != null)
            {
                return ety.ID.ToString();
            }

            return string.Empty;
        }

        public override Type ControlType => typeof(EmployerButtonEdit);
    }
    #endregion
}
