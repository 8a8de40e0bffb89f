/*
 * Checks the text helpers and the year/month age edit behind the data-entry controls. Parallel
 * test runs are turned off for the whole assembly.
 */
using System;
using System.Globalization;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelriRel.DataControls.Tests
{
    public class EditorTests
    {
        [Fact]
        public void DurationShowsTypedUnitsAndRejectsOthers()
        {
            // Unit words are turned into their full name, singular or plural by count, and are
            // joined to the number by two spaces. A value with no unit, or with a unit that is not
            // recognised, gives empty text.
            Assert.Equal("5  weeks", DurationUserControlHelper.GetDisplayText("5 wks"));
            Assert.Equal("1  day", DurationUserControlHelper.GetDisplayText("1  d"));
            Assert.Equal("days", DurationUserControlHelper.GetUnitDisplayText(" Days "));
            Assert.Equal(string.Empty, DurationUserControlHelper.GetUnitDisplayText("fortnights"));
            Assert.Equal(string.Empty, DurationUserControlHelper.GetDisplayText("5"));
        }

        [Fact]
        public void AgeCalculatorReadsDateAndAgeAndRejectsText()
        {
            // The invariant culture fixes the month/day/year order of the date text asserted
            // below.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // The implicit conversion gives the stored string. GetDisplayText reads it back as a
            // labelled date and age, or, with true, as the bare date and the age with its unit.
            // Text whose date part doesn't parse gives empty text.
            string stored = new AgeCalculatorData(new DateTime(1980, 5, 1), 45);
            Assert.Equal("Date: 05/01/1980  Age: 45", AgeCalculatorUserControlHelper.GetDisplayText(stored));
            Assert.Equal("05/01/1980  1 year", AgeCalculatorUserControlHelper.GetDisplayText(new AgeCalculatorData(new DateTime(1980, 5, 1), 1).ToString(), true));
            Assert.Equal(string.Empty, AgeCalculatorUserControlHelper.GetDisplayText("not a date_45"));
        }

        [Fact]
        public void YearMonthAgeIsPaddedAndABadValueClears()
        {
            using (var edit = new YYYMMAgeEdit())
            {
                // "7/3" is padded to three year digits and two month digits, and a value that
                // doesn't fit the pattern sets EditValue to null.
                edit.EditValue = "7/3";
                Assert.Equal("007/03", edit.EditValue);
                Assert.Equal("YYY/MM: 007/03", edit.GetDisplayText(edit.EditValue));
                edit.EditValue = "abc";
                Assert.Null(edit.EditValue);
            }
        }
    }
}
