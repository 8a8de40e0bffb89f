/*
 * Serves custom field lookups from a shared list of property factories. Every lookup rebuilds the
 * property list by calling each factory, then takes the first property whose data type ID or
 * control type matches. Reading and writing edit values, and creating editors and controls, are
 * passed to that property. When nothing matches, these calls return null or do nothing. Data type
 * menus are built as MelriRelDataTypeMenu instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.PatientNotes;
using WinApp;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.CustomFieldManagement;

namespace MelriRel.DataControls.GeneralModuleHelpers
{
    public class BelneTorCustomFieldHelper : ICustomFieldService
    {
        public IList<string> ForbiddenCustomTabNames => NoteScopeName.GetScopeNames();
        /// <summary>
        /// A new array is built on every read, so callers may change it without affecting later
        /// reads.
        /// </summary>
        public int[] RefedIDDataTypeIDs => new[]
        {
            CustomFieldDataTypeID.MultiSelectComboBox.ID,
            CustomFieldDataTypeID.Multimedia.ID
        };
        public string GetEntityTypeName(int entityTypeID)
        {
            return ((CustomFieldEntityType)entityTypeID).GetDescription();
        }

        public CustomFieldPropBase GetPropertyByDataType(int dataTypeID)
        {
            return GetPropertyByDataTypeCore(dataTypeID);
        }

        public IList<CustomFieldPropBase> FindProperties()
        {
            // Each call runs every factory again and returns fresh property instances, so every
            // lookup below pays for building the whole list.
            return FindCustomFieldFactories().Select(x => x()).ToList();
        }

        public CustomFieldPropBase GetPropertyByControlType(Type controlType)
        {
            // The match compares the exact runtime type, so a subclass of a registered control
            // type finds no property and yields null.
            return FindProperties().FirstOrDefault(c => c.ControlType == controlType);
        }

        public void SetEditValue(Control control, string editValue)
        {
            // A null control, or a control type with no property, leaves the control unchanged.
            if (control == null)
                return;
            var prop = GetPropertyByControlType(control.GetType());
            prop?.SetEditValue(control, editValue);
        }

        public string GetEditValue(IGMDataContextWrapper dc, Control control)
        {
            // Null comes back both for a null control and for a control type with no matching
            // property.
            if (control == null)
                return null;
            var prop = GetPropertyByControlType(control.GetType());
            return prop?.GetEditValue(dc, control);
        }

        public RepositoryItem Create_RI_Editor(SlimCustomTabField field)
        {
            // The field itself must not be null, since its DataTypeID is read before any null
            // check.
            return GetPropertyByDataTypeCore(field.DataTypeID)?.Create_RI_Editor(field);
        }

        public Control CreateControl(SlimCustomTabField field)
        {
            return GetPropertyByDataTypeCore(field.DataTypeID)?.CreateControl(field);
        }

        public DataTypeMenuBase CreateDataTypeMenu(IContainer container, BarManager barManager, bool isSystemReview)
        {
            return new MelriRelDataTypeMenu(container, isSystemReview) {Name = "pmDataTypeMenu", Manager = barManager};
        }

        public DataTypeMenuBase CreateDataTypeMenu(IContainer container, BarManager barManager)
        {
            // This overload builds the menu with the review filter off, so the menu lists every
            // data type.
            return CreateDataTypeMenu(container, barManager, false);
        }

        /// <summary>
        /// Like the array above, a new list is created on each read.
        /// </summary>
        public IList<int> UniqueNameCustomEntityTypes => new List<int>
        {
            (int)CustomFieldEntityType.Patient,
            (int)CustomFieldEntityType.SystemReview,
            (int)CustomFieldEntityType.ExternalHistories
        };

        public bool IsCustomFieldAttached(IGMDataContextWrapper dc, int fieldID)
        {
            return PatientChiefComplaintReviewMgr.HasCustomFieldID(dc, fieldID);
        }

        public IReadOnlyList<Func<CustomFieldPropBase>> FindCustomFieldFactories()
        {
            return BelneTorCustomFieldProp.BelneTorFactories;
        }

        private CustomFieldPropBase GetPropertyByDataTypeCore(int id)
        {
            // If two factories share a data type ID, the one earlier in the factory list wins.
            return
                FindProperties().FirstOrDefault(x =>
                    (int) x.DataTypeID==id);
        }
    }
}
