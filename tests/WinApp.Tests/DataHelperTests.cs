/*
 * Pins down the arithmetic and text rules of the data helpers: AgeCalculator's calendar counting,
 * StringHelper's comparing, cutting, formatting and pluralizing, NumericHelper's parsing to
 * nullable numbers, UnitConverter's conversions, and DynamicPropertyHelper and EnumHelper reading
 * column mappings and enum descriptions. Each assert pairs a small input with the exact result it
 * must give.
 */
using System;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using WinApp.DataHelpers;
using Xunit;

namespace WinApp.Tests
{
    public class DataHelperTests
    {
        [Fact]
        public void AgeCalculator_CountsYearsMonthsAndDays()
        {
            // From 2000-01-15 to 2010-03-20: ten years reach 2010-01-15, two months reach
            // 2010-03-15, and five days remain.
            var age = new AgeCalculator().CalculateAge(new DateTime(2000, 1, 15), new DateTime(2010, 3, 20));

            Assert.Equal(new[] { 10, 2, 5, 0 }, new[] { age.Year, age.Month, age.Day, age.Hour });
            // A birth date after the reference date throws Exception.
            Assert.Throws<Exception>(() => new AgeCalculator().CalculateAge(DateTime.Now.AddDays(2), DateTime.Now));
        }

        [Fact]
        public void AgeCalculator_CountsCalendarMonthsAndStartsEachCallAfresh()
        {
            var calculator = new AgeCalculator();
            // Feb 1 to Mar 1 counts as one whole calendar month, though it spans only 28 days.
            var month = calculator.CalculateAge(new DateTime(2021, 2, 1), new DateTime(2021, 3, 1));

            Assert.Equal(new[] { 0, 1, 0 }, new[] { month.Year, month.Month, month.Day });
            // 2019-03-01 to 2020-02-29 falls one day short of a year, so the result is 0.
            Assert.Equal(0, calculator.CalculateAgeInYears(new DateTime(2019, 3, 1), new DateTime(2020, 2, 29)));
            // The same calculator, reused, gives all zeros for the same day, so nothing carries
            // over from earlier calls.
            var birthday = calculator.CalculateAge(new DateTime(2021, 5, 1), new DateTime(2021, 5, 1));
            Assert.Equal(new[] { 0, 0, 0 }, new[] { birthday.Year, birthday.Month, birthday.Day });
        }

        [Theory]
        [InlineData("ClientID", "Client ID")]
        [InlineData("PatientFirstName", "Patient First Name")]
        public void StringHelper_BreakWordByCapitalLetter(string text, string expected)
        {
            // A space goes before each capital that starts a word, while a run of capitals such as
            // "ID" stays together.
            Assert.Equal(expected, text.BreakWordByCapitalLetter());
        }

        [Fact]
        public void StringHelper_Rules()
        {
            // Two nulls are not the same unless the third argument is true, which makes null equal
            // to ""; " Abc " matches "aBC", so the comparison trims and ignores case.
            Assert.False(StringHelper.IsSame(null, null));
            Assert.True(StringHelper.IsSame(null, "", true));
            Assert.True(" Abc ".IsSame("aBC"));
            // The text is trimmed first, then cut to three characters.
            Assert.Equal("abc", StringHelper.CutString("  abcdef", 3, true));
            Assert.Equal("(555) 123-4567", StringHelper.FormatPhoneNumber("555.123.4567"));
            // The unit is made plural or singular from the count, whichever form it is given in.
            Assert.Equal("2 days", StringHelper.CombineWithPluralization(2m, "day"));
            Assert.Equal("1 day", StringHelper.CombineWithPluralization(1m, "days"));
            // "1" is not accepted as a DayOfWeek, although 1 is Monday's numeric value.
            Assert.False(StringHelper.TryParseToEnum("1", true, out DayOfWeek _));
            var pretty = StringHelper.PrettyJson("{\"a\":[1,true]}");
            Assert.Contains(Environment.NewLine, pretty);
            // With whitespace removed, the pretty-printed JSON equals the input, so only layout
            // was added.
            Assert.Equal("{\"a\":[1,true]}", System.Text.RegularExpressions.Regex.Replace(pretty, @"\s", string.Empty));
            // Text that is not JSON comes back unchanged.
            Assert.Equal("not json", StringHelper.PrettyJson("not json"));
        }

        [Theory]
        [InlineData(" 12 ", 12)]
        [InlineData("", null)]
        [InlineData("abc", null)]
        public void NumericHelper_GetNullIntFromText(string text, int? expected)
        {
            // The text is trimmed before parsing; empty or non-numeric text gives null.
            Assert.Equal(expected, text.Get_Null_Int());
        }

        [Fact]
        public void NumericHelper_Rules()
        {
            Assert.Null(NumericHelper.Get_Null_Decimal("abc"));
            Assert.Equal(2.5m, NumericHelper.Get_Null_Decimal(" 2.5"));
            Assert.Null(NumericHelper.Get_Null_Int(DBNull.Value));
            Assert.Equal(0, NumericHelper.GetInt("x1"));
            Assert.Null(NumericHelper.Get_Null_Double("x"));
            // Empty text gives 0.0, while non-numeric text such as "x" gives null.
            Assert.Equal(0.0, NumericHelper.Get_Null_Double(string.Empty));
        }

        [Fact]
        public void UnitConverter_ConvertsThroughPoints()
        {
            var inch = new UnitConverter(1m, MeasurementUnits.Inches);
            // 1 inch is 72 points; centimetres are reached through points, and rounding to 10
            // places removes the tail of the decimal division.
            Assert.Equal(2.54m, Math.Round(inch.To(MeasurementUnits.Centimeters), 10));
            Assert.Equal(72m, inch.To(MeasurementUnits.Points));

            // Setting Type converts Value into the new unit, so 1 inch becomes 25.4 mm.
            inch.Type = MeasurementUnits.Millimeters;
            Assert.Equal(25.4m, Math.Round(inch.Value, 10));
        }

        [Fact]
        public void UnitConverter_DocumentUnitIsA300thOfAnInch()
        {
            // 300 document units make one inch.
            Assert.Equal(1m, new UnitConverter(300m, MeasurementUnits.Document).To(MeasurementUnits.Inches));
        }

        private class Room
        {
            [Column(DbType = "NVarChar(50) NOT NULL")]
            public string Name { get; set; }

            [Column(DbType = "Decimal(18,2)")]
            public decimal Price { get; set; }

            [Column(DbType = "Int")]
            public int Floor { get; set; }

            public Room Parent { get; set; }
        }

        private enum Shade
        {
            [Description("Light blue")] LightBlue = 3,
            DarkRed = 5
        }

        [Fact]
        public void DynamicPropertyHelper_ReadsColumnLengthsAndNames()
        {
            Assert.Equal(50, DynamicPropertyHelper.GetColumnLength<Room>(x => x.Name));
            var price = DynamicPropertyHelper.GetColumnNameLength<Room>(x => x.Price);
            Assert.Equal(new object[] { "Price", 18, 2 }, new object[] { price.Name, price.Length, price.ScaleLength });
            Assert.Equal("Name", DynamicPropertyHelper.GetPropertyName<Room>(x => x.Name));
            // An Int column has no length to read, and a nested path like Parent.Name is not a
            // direct property; both throw NotSupportedException.
            Assert.Throws<NotSupportedException>(() => DynamicPropertyHelper.GetColumnNameLength<Room>(x => x.Floor));
            Assert.Throws<NotSupportedException>(() => DynamicPropertyHelper.GetColumnNameLength<Room>(x => x.Parent.Name));

            var members = EnumHelper.GetMembers(typeof(Shade));
            // A member's Description is used when present; otherwise its name is split at
            // capitals, so DarkRed becomes "Dark Red".
            Assert.Equal(new[] { "3 Light blue", "5 Dark Red" }, members.ConvertAll(m => m.ID + " " + m.Name));
        }
    }
}
