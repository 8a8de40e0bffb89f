/*
 * Combo box for a lab result's specimen source that also carries a field ID and an HL7 connection
 * ID. At run-time load it adds the active specimen sources, sorted by name, as ID/name items.
 * After each value change it marks the text as free text when it matches none of those items.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using WinApp.Editors;
using WinApp.UICommon;
using WinApp.Objects;
using MelriRel.DataAccess;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.DataControls
{
    using DevExpress.XtraEditors.Controls;


    public class SpecimenSourceComboBoxEdit : ComboBoxEdit, IPatientLabResultFieldID
    {
        private bool _isFreeText;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsFreeText
        {
            get => _isFreeText;
            set => _isFreeText = value;
        }

        /// <summary>
        /// Hides the inherited DesignMode with the helper's check, which OnLoaded below relies on.
        /// </summary>
        public bool DesignMode => DesignHelper.IsDesignMode();

        protected override void OnLoaded()
        {
            base.OnLoaded();
            if (DesignMode)
                return;
            var items = (from x in L.Get<IDataContextWrapperFactory>().Create(false).SpecimenSources
                where !x.Inactive
                select new IDName {ID = x.ID, Name = x.Name}
                into c
                orderby c.Name
                select c).ToList();

            base.Properties.Items.AddRange(items.ToArray());
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            // The typed text is trimmed and compared ignoring case, so " urine " matches an item
            // named "Urine". Items that are not IDName are skipped.
            var idName = base.Properties.Items.OfType<IDName>().FirstOrDefault(x =>
                x.Name.Equals(Text.Trim(), StringComparison.CurrentCultureIgnoreCase));
            IsFreeText = idName == null;
        }

        public FieldID FieldID { get; set; }
        public int HL7ConnectionID { get; set; }
    }
}
