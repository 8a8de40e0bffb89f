// Table dbo.AgeRangeFormat: how an age is written for each age range (days, months or years), per format type.
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using WinApp.Enums;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.AgeRangeFormat")]
    public partial class AgeRangeFormat : IIDEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int TypeID { get; set; }
        // The range in whole months of age: FromMonths inclusive, ToMonths exclusive (null: no upper end).
        [Column] public int FromMonths { get; set; }
        [Column] public int? ToMonths { get; set; }
        // The unit the age is written in: "D" days, "W" weeks, "M" months, "Y" years, "YM" years and months.
        [Column] public string Unit { get; set; }
    }
}

namespace MelriRel.DataAccess.BizEntities
{
    // An age worked out from a date of birth, written in the unit its range asks for.
    public class AgePeriod
    {
        public AgePeriod(DateTime? dob, DateTime today, string unit)
        {
            if (dob.HasValue && dob.Value.Date <= today.Date)
            {
                DOB = dob.Value.Date;
                TotalDays = (int)(today.Date - DOB.Value).TotalDays;
                TotalMonths = (today.Year - DOB.Value.Year) * 12 + today.Month - DOB.Value.Month - (today.Day < DOB.Value.Day ? 1 : 0);
            }
            Unit = unit;
        }

        public DateTime? DOB { get; private set; }
        public int TotalDays { get; private set; }
        public int TotalMonths { get; private set; }
        public string Unit { get; private set; }

        // Empty without a date of birth, e.g. "12 days", "3 wks", "5 mos", "2 yrs 3 mos", "45 yrs".
        public string GetFormatedText()
        {
            if (!DOB.HasValue)
                return string.Empty;
            switch (Unit)
            {
                case "D": return TotalDays + (TotalDays == 1 ? " day" : " days");
                case "W": return TotalDays / 7 + " wks";
                case "M": return TotalMonths + " mos";
                case "YM": return TotalMonths / 12 + " yrs " + TotalMonths % 12 + " mos";
                default: return TotalMonths / 12 + " yrs";
            }
        }
    }
}

namespace MelriRel.DataAccess.Accessor.Configuration
{
    public static class AgeRangeFormatDAO
    {
        // The configured range of the format type; without one: days under a month, months under two years, else years.
        public static AgePeriod GetAgePeriodByDOB(DateTime? dob, AgeRangeFormatTypes type)
        {
            var period = new AgePeriod(dob, DateTime.Today, null);
            if (!period.DOB.HasValue)
                return period;
            int months = period.TotalMonths;
            var format = new DataContextWrapper(false).GetEntities<AgeRangeFormat>()
                .Where(x => x.TypeID == (int)type && x.FromMonths <= months && (x.ToMonths == null || x.ToMonths > months))
                .OrderByDescending(x => x.FromMonths).FirstOrDefault();
            string unit = format?.Unit ?? (months < 1 ? "D" : months < 24 ? "M" : "Y");
            return new AgePeriod(dob, DateTime.Today, unit);
        }
    }
}
