/*
 * Supplies a fixed list of four measurement units to the base look-up editor; the list is built
 * once, on first use of the type, and every editor instance returns that same list.
 */
using System;
using System.Collections.Generic;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class DocumentUnitLookUpEdit : BaseLookUpEdit
    {
        #region DocumentUnit Properties

        private static readonly List<IDName> _ds;

        /// <summary>
        /// Each entry pairs the enum's integer value, as ID, with the member's identifier, as Name,
        /// so the stored value is the enum number; the order of the Add calls sets the display
        /// order.
        /// </summary>
        static DocumentUnitLookUpEdit()
        {
            var mu = typeof(MeasurementUnits);
            _ds = new List<IDName>();
            _ds.Add(new IDName {ID = (int) MeasurementUnits.mm, Name = Enum.GetName(mu, MeasurementUnits.mm)});
            _ds.Add(new IDName {ID = (int) MeasurementUnits.Pica, Name = Enum.GetName(mu, MeasurementUnits.Pica)});
            _ds.Add(new IDName {ID = (int) MeasurementUnits.Inch, Name = Enum.GetName(mu, MeasurementUnits.Inch)});
            _ds.Add(new IDName {ID = (int) MeasurementUnits.Display, Name = Enum.GetName(mu, MeasurementUnits.Display)});
        }

        protected override List<IDName> DataSource
        {
            // Returns the shared static list itself, so any change made to it shows in every
            // instance.
            get { return _ds; }
        }

        protected override string Caption
        {
            get { return "DocumentUnit"; }
        }

        #endregion
    }
}
