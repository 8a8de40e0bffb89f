/*
 * Defines a radio group editor whose EditValue is read as a metric-or-not flag. It is registered
 * with DevExpress under "MetricEnglishRadioGroup", using the stock radio group view info and
 * painter. Registration runs from the editor's static constructor, before the editor is first
 * used.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;

namespace MelriRel.DataControls
{
    public class MetricEnglishRadioGroup : RadioGroup
    {
        static MetricEnglishRadioGroup()
        {
            MetricEnglishRepositoryItemRadioGroup.Register();
        }

        public bool IsMetric
        {
            // EditValue is expected to be null or a bool; null reads as not metric, and any other
            // type makes the cast throw.
            get { return this.EditValue != null && (bool)this.EditValue; }
            set { this.EditValue = value; }

        }
        public new RepositoryItemRadioGroup Properties
        {
            get
            {
                // Returns null if the base properties are not a
                // MetricEnglishRepositoryItemRadioGroup.
                return base.Properties as MetricEnglishRepositoryItemRadioGroup;
            }
        }
        public override string EditorTypeName { get { return "MetricEnglishRadioGroup"; } }
    }

    public class MetricEnglishRepositoryItemRadioGroup : RepositoryItemRadioGroup
    {
        /// <summary>
        /// This name is returned by both EditorTypeName overrides and is used for registration,
        /// which is how DevExpress pairs the editor with this item.
        /// </summary>
        internal const string EditorName = "MetricEnglishRadioGroup";

        public override string EditorTypeName { get { return EditorName; } }
        internal static void Register()
        {
            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo(
                    EditorName,
                    typeof(MetricEnglishRadioGroup),
                    typeof(MetricEnglishRepositoryItemRadioGroup),
                    typeof(RadioGroupViewInfo),
                    new RadioGroupPainter(),
                    true, null));
        }
    }
}
