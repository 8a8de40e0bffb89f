using System;
using System.ComponentModel;

namespace WinApp.DataHelpers
{
    /// <summary>
    /// Utilities that perform unit conversions.
    /// </summary>
    [TypeConverter(typeof(UnitTypeConverter))]
    public struct UnitConverter
    {
        private decimal _value;
        private MeasurementUnits _type;

        /// <summary>
        /// Initializes a new instance of the UnitConverter struct.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="type">The type of a unit.</param>
        public UnitConverter(decimal value, MeasurementUnits type)
        {
            _value = value;
            _type = type;
        }

        /// <summary>
        /// Gets or sets the value for a dimension.
        /// </summary>
        /// <value>The value for a dimension.</value>
        public decimal Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Gets or sets the measurement type.
        /// </summary>
        /// <value>The measurement type.</value>
        public MeasurementUnits Type
        {
            get { return _type; }
            // Setting Type converts the stored value into the new unit, so the quantity stays the
            // same: 1 inch set to Centimeters becomes 2.54. Value must be assigned before _type
            // changes, because To reads the old Type.
            set
            {
                Value = To(value);
                _type = value;
            }
        }

        /// <summary>
        /// Converts this value to another value in a different measurement unit.
        /// </summary>
        /// <param name="unitType">The measurement unit to convert to.</param>
        /// <returns>The converted value.</returns>
        public decimal To(MeasurementUnits unitType)
        {
            // Converts through points: 1 inch is 1 × 72 / 28.3465... = 2.54 cm. Decimal rounding
            // can leave a tiny remainder on a round trip.
            return new UnitConverter(Value*GetPointPer(Type)/GetPointPer(unitType), unitType).Value;
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
        /// </returns>
        public override string ToString()
        {
            return string.Format("{0} {1}", Value, Type);
        }

        //Get how many points per the specified unit
        private decimal GetPointPer(MeasurementUnits unitType)
        {
            switch (unitType)
            {
                //2.54 cm per 72 PostScript point
                case MeasurementUnits.Centimeters:
                    return GetPointPer(MeasurementUnits.Inches) / 2.54M;

                //72 PostScript point per 1 inch
                case MeasurementUnits.Inches:
                    return 72.00M;

                //25.4 mm per 72 PostScript point
                case MeasurementUnits.Millimeters:
                    return GetPointPer(MeasurementUnits.Centimeters)/10;

                //Document units (1/300 of inch) per PostScript point
                case MeasurementUnits.Document:
                    return 0.24M;

                //1 point per point
                default:
                    // Every unit not listed, including points, counts as one point per unit.
                    return 1.00M;
            }
        }

    }
}
