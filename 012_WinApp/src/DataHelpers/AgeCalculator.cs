/*
 * Works out the age between a birth date and a reference date as years, months, days and, under
 * one day, hours, and returns it as an Age. CalculateAge stores both dates in fields, finds the
 * largest number of whole calendar months that still fits, and encodes them in _dtAge.
 * GetAgeInYears, GetMonthDiff and GetDayDiff then read that shared state in that order. Each call
 * overwrites the fields, so the results of one call are only valid until the next. AgePeriodInfo
 * is a separate value of five counts that compares field by field.
 */
using System;

namespace WinApp.DataHelpers
{
    public class AgeCalculator
    {

        /// <summary>
        /// Set at the start of each CalculateAge call and read by every helper method, so the
        /// helpers only give meaningful results after CalculateAge has run.
        /// </summary>
        private DateTime _dtDob;
        private DateTime _dtNow;

        /// <summary>
        /// Whole elapsed months encoded as an offset from 1 January of year 1.
        /// </summary>
        private DateTime _dtAge;
        /// <summary>
        /// Elapsed time span, zero when ageDate is not after birthday; it is assigned here but no
        /// shown method reads it.
        /// </summary>
        private TimeSpan _tsAge;

        private int _intAgeYear;
        private int _intAgeMonths;
        private int _intAgeDays;
        private int _intAgeHours;
        private int _intAgeMinutes;

        /// <summary>
        /// Delegates to the two-argument CalculateAge and returns the Year member of the resulting
        /// Age.
        /// </summary>
        public int CalculateAgeInYears(DateTime birthday, DateTime ageDate)
        {
            return CalculateAge(birthday, ageDate).Year;
        }

        /// <summary>
        /// Uses the current local time as the reference date.
        /// </summary>
        public Age CalculateAge(
             DateTime birthday)
        {
            return CalculateAge(birthday, DateTime.Now);
        }

        public Age CalculateAge(
                DateTime birthday,
                DateTime ageDate)
        {
            // The check is against the current clock, not against ageDate.
            if (birthday > DateTime.Now)
            {
                throw new Exception("Birthday should be later than now.");
            }
            int ageYears = 0;
            int ageMonths = 0;
            int ageDays = 0;
            int ageHours = 0;


            _dtDob = birthday;
            _dtNow = ageDate;

            // Only a strictly later ageDate gives a non-zero span.
            if (DateTime.Compare(_dtNow, _dtDob) == 1)
            {
                _tsAge = _dtNow.Subtract(_dtDob);
            }
            else
            {
                _tsAge = TimeSpan.Zero;
            }

            // Counts whole calendar months from birthday up to ageDate and holds them as a date
            // counted from year 1, so Year - 1 gives whole years and Month - 1 gives the extra
            // months. For example, 13 months gives month 2 in year 2, which means 1 year and 1 month.
            int totalMonths = (_dtNow.Year - _dtDob.Year) * 12 + (_dtNow.Month - _dtDob.Month);
            // The first estimate counts month boundaries, so it can be one or more too high when
            // ageDate's day or time is earlier than the birthday's. For example, 2000-01-31 to
            // 2000-03-15 first gives 2, but 31 January plus 2 months is 31 March, after ageDate.
            // Stepping back to 1 gives 29 February, because AddMonths clamps to the month's last
            // day, and that fits.
            while (totalMonths > 0 && _dtDob.AddYears(totalMonths / 12).AddMonths(totalMonths % 12) > _dtNow)
            {
                totalMonths--;
            }
            // A negative count arises when ageDate is before birthday; clamping keeps the
            // AddMonths call below at or after year 1.
            if (totalMonths < 0)
            {
                totalMonths = 0;
            }
            _dtAge = new DateTime(1, 1, 1).AddMonths(totalMonths);

            // Order matters: GetMonthDiff uses _intAgeYear, which GetAgeInYears sets.
            ageYears = this.GetAgeInYears();
            ageMonths = this.GetMonthDiff();
            ageDays = this.GetDayDiff(ageYears, ageMonths);
            ageHours = 0;

            // This is the birthday
            if (ageYears == 0 && ageMonths == 0 && ageDays == 0)
            {
                // Only clock hours are compared, so 23:00 to 02:00 on the next day gives -21,
                // which is clamped to 0.
                ageHours = _dtNow.Hour - _dtDob.Hour;
                if (ageHours < 0)
                {
                    ageHours = 0;
                }
            }

            return new Age(ageYears, ageMonths, ageDays, ageHours);

        }

        private int GetAgeInYears()
        {
            _intAgeYear = (_dtAge.Year - 1);
            return _intAgeYear;
        }

        private int GetAgeInMonths()
        {
            // Total months including the whole years; it depends on _intAgeYear already being set.
            _intAgeMonths = (_intAgeYear * 12) + (_dtAge.Month - 1);
            return _intAgeMonths;
        }

        private int GetAgeInDays()
        {
            // Counts calendar days by DayOfYear and ignores the time of day. For example,
            // 2019-12-31 to 2020-01-02 gives 365 - 365 + 2 = 2.
            if (_dtDob.Year == _dtNow.Year)
            {
                //Same year
                _intAgeDays = (_dtNow.DayOfYear - _dtDob.DayOfYear);
            }
            else
            {
                //Not same year
                if (DateTime.IsLeapYear(_dtDob.Year))
                {
                    _intAgeDays = (366 - _dtDob.DayOfYear);
                }
                else
                {
                    _intAgeDays = (365 - _dtDob.DayOfYear);
                }

                //Inbetween years
                for (int i = (_dtDob.Year + 1); i < _dtNow.Year; i++)
                {
                    if (DateTime.IsLeapYear(i))
                    {
                        _intAgeDays += 366;
                    }
                    else
                    {
                        _intAgeDays += 365;
                    }

                }
                _intAgeDays += _dtNow.DayOfYear;
            }

            return _intAgeDays;
        }

        private int GetAgeInHours()
        {
            // Adds the difference in hour of day to the day count, which can lower the total when
            // the current hour is earlier.
            _intAgeHours = (this.GetAgeInDays() * 24);
            _intAgeHours += (_dtNow.Hour - _dtDob.Hour);
            return _intAgeHours;
        }

        private int GetAgeInMinutes()
        {
            _intAgeMinutes = (this.GetAgeInHours() * 60);
            _intAgeMinutes += (_dtNow.Minute - _dtDob.Minute);
            return _intAgeMinutes;
        }

        private int GetMonthDiff()
        {
            // Leaves only the months beyond whole years, in the range 0 to 11.
            return this.GetAgeInMonths() % 12;
        }

        private int GetDayDiff(int years, int months)
        {
            int days = 0;
            // Same start point as the month search above, with the same day clamping, so adding
            // one more month would pass _dtNow.
            DateTime dtTemp = _dtDob.AddYears(years).AddMonths(months);

            // Counts each one-day step that stays at or before _dtNow. The count therefore stays
            // under a month's worth of days, and it is 0 when ageDate precedes the birthday.
            while (true)
            {
                dtTemp = dtTemp.AddDays(1);
                if (_dtNow >= dtTemp)
                {
                    days++;
                }
                else
                {
                    break;
                }
            }

            return days;
        }
    }

    /// <summary>
    /// Compares field by field in the order Years, Months, Weeks, Days, Hours, without normalizing,
    /// so 0 years 13 months is less than 1 year 0 months.
    /// </summary>
    public struct AgePeriodInfo : IEquatable<AgePeriodInfo>
    {
        public int Years { get; set; }
        public int Months { get; set; }
        public int Weeks { get; set; }
        public int Days { get; set; }
        public int Hours { get; set; }

        public AgePeriodInfo(int years, int months, int weeks, int days, int hours)
            : this()
        {
            Years = years;
            Months = months;
            Weeks = weeks;
            Days = days;
            Hours = hours;

        }

        /// <summary>
        /// The first differing field decides the result; if all five are equal, the result is
        /// false.
        /// </summary>
        public static Boolean operator <(AgePeriodInfo left, AgePeriodInfo right)
        {
            if (left.Years > right.Years) return false;
            if (left.Years < right.Years) return true;
            if (left.Months > right.Months) return false;
            if (left.Months < right.Months) return true;
            if (left.Weeks > right.Weeks) return false;
            if (left.Weeks < right.Weeks) return true;
            if (left.Days > right.Days) return false;
            if (left.Days < right.Days) return true;
            if (left.Hours > right.Hours) return false;
            if (left.Hours < right.Hours) return true;
            return false;

        }

        public static Boolean operator <=(AgePeriodInfo left, AgePeriodInfo right)
        {
            if (left < right) return true;
            if (left.Equals(right)) return true;
            return false;

        }

        public static Boolean operator >(AgePeriodInfo left, AgePeriodInfo right)
        {
            if (left.Years < right.Years) return false;
            if (left.Years > right.Years) return true;
            if (left.Months < right.Months) return false;
            if (left.Months > right.Months) return true;
            if (left.Weeks < right.Weeks) return false;
            if (left.Weeks > right.Weeks) return true;
            if (left.Days < right.Days) return false;
            if (left.Days > right.Days) return true;
            if (left.Hours < right.Hours) return false;
            if (left.Hours > right.Hours) return true;
            return false;

        }

        public static Boolean operator >=(AgePeriodInfo left, AgePeriodInfo right)
        {
            if (left > right) return true;
            if (left.Equals(right)) return true;
            return false;

        }

        public override bool Equals(Object obj)
        {
            if (obj == null) return false;
            // Matches only the exact type, so any other boxed type returns false.
            if (obj.GetType() != typeof(AgePeriodInfo)) return false;
            return Equals((AgePeriodInfo)obj);
        }

        public bool Equals(AgePeriodInfo other)
        {
            return
            (
            Years == other.Years &&
             Months == other.Months &&
             Weeks == other.Weeks &&
            Days == other.Days &&
             Hours == other.Hours
            );

        }

        public override int GetHashCode()
        {
            // Every field except Hours has the same weight, so values moved between those fields
            // give the same hash; equal values always give equal hashes.
            return Years * 137 + Months * 137 + Weeks * 137 + Days * 137 + Hours;
        }
    }
}
