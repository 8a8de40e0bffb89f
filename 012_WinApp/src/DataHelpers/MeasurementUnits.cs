/*
 * Turns text such as a number followed by a unit name into a UnitConverter, and a UnitConverter
 * back into text through its own ToString. Only string is added as a source or target type; any
 * other type goes to the TypeConverter base. A missing unit falls back to Points, and an empty or
 * all-space text gives zero Points.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace WinApp.DataHelpers
{
    /// <summary>
    /// Enum.Parse in ConvertFrom matches these names ignoring case, so "inch" and "inches" resolve
    /// to different members.
    /// </summary>
    public enum MeasurementUnits
    {
        Points,
        Inches,
        Centimeters,
        Millimeters,
        Document,
        mm,
        Pica,
        Inch,
        Display
    }

    // Converts a UnitConverter to and from its text, e.g. "2.54 Centimeters".
    public class UnitTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                // Splitting on spaces and dropping empty entries lets runs of spaces stand between
                // the number and the unit.
                var parts = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    return new UnitConverter(0, MeasurementUnits.Points);
                // A first token that is not a number in the given culture, or in the current
                // culture when none is given, makes decimal.Parse throw FormatException.
                var number = decimal.Parse(parts[0], culture ?? CultureInfo.CurrentCulture);
                // The unit tokens are joined with no separator, so "3 Milli meters" becomes
                // Millimeters. Enum.Parse also accepts a numeric token, so "3 2" gives unit 2,
                // Centimeters.
                var unit = parts.Length > 1 ? (MeasurementUnits)Enum.Parse(typeof(MeasurementUnits), string.Join(string.Empty, parts.Skip(1)), true) : MeasurementUnits.Points;
                return new UnitConverter(number, unit);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is UnitConverter converter)
                return converter.ToString();
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
