/*
 * Registers IntervalCombox in the editor registry when the class is first used and fills its combo
 * items with TimeSpan values taken from a fixed list of minute counts. InitItems clears the items
 * and keeps only the intervals within the given bounds, and the item collection comes from
 * DurationItemCollection.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace MelriRel.DataControls
{
    // The settings of IntervalCombox: its items are the usual schedule intervals between a minimum and a maximum.
    public class RepositoryItemDuration : RepositoryItemComboBox
    {
        /// <summary>
        /// Minute counts in ascending order, from 5 minutes to 20160 (two weeks), so the items come
        /// out sorted.
        /// </summary>
        private static readonly TimeSpan[] Intervals =
            new[] { 5, 10, 15, 20, 30, 45, 60, 90, 120, 180, 240, 480, 720, 1440, 2880, 4320, 10080, 20160 }.Select(m => TimeSpan.FromMinutes(m)).ToArray();

        static RepositoryItemDuration() { RegisterIntervalCombox(); }

        public static void RegisterIntervalCombox()
        {
            // Returns early when the name is already registered, so repeated calls add no second
            // entry.
            if (EditorRegistrationInfo.Default.Editors[nameof(IntervalCombox)] != null) return;
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(nameof(IntervalCombox), typeof(IntervalCombox), typeof(RepositoryItemDuration),
                typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
        }

        public override string EditorTypeName => nameof(IntervalCombox);

        protected override ComboBoxItemCollection CreateItemCollection() { return new DurationItemCollection(this); }

        public void InitItems(TimeSpan maxDuration) { InitItems(TimeSpan.Zero, maxDuration); }

        public void InitItems(TimeSpan minDuration, TimeSpan maxDuration)
        {
            Items.Clear();
            // Both bounds are inclusive: InitItems with a 60-minute maximum gives 5, 10, 15, 20,
            // 30, 45 and 60, which is seven items.
            foreach (var interval in Intervals.Where(i => i >= minDuration && i <= maxDuration)) Items.Add(interval);
        }
    }
}
