/*
 * A combo-box item collection for a duration editor that describes TimeSpan items as
 * human-readable text using the DevExpress scheduler helper. Every other item type falls back to
 * the base description.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraScheduler.Native;
using System;

namespace MelriRel.DataControls
{
    public class DurationItemCollection : ComboBoxItemCollection
    {
        public DurationItemCollection(RepositoryItemDuration properties)
            : base(properties)
        {
        }

        public override string GetItemDescription(object item)
        {
            if (item is TimeSpan)
            {
                return HumanReadableTimeSpanHelper.ToString((TimeSpan)item);
            }

            return base.GetItemDescription(item);
        }
    }
}
