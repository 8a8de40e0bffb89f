/*
 * Lists the four units a duration can be counted in, each with an ID, a display name and the
 * one-letter code a row stores. FromCode maps a stored code back to its unit.
 */
using System.Linq;

namespace WinApp.GeneralModules.DataAccess.Enums
{
    // The time units a duration is counted in; Code is what a row stores ("H", "M").
    public sealed class DurationUnit
    {
        public static readonly DurationUnit Day = new DurationUnit(1, "Day(s)", "D");
        public static readonly DurationUnit Hour = new DurationUnit(2, "Hour(s)", "H");
        public static readonly DurationUnit Minute = new DurationUnit(3, "Minute(s)", "M");
        public static readonly DurationUnit Second = new DurationUnit(4, "Second(s)", "S");

        private DurationUnit(int id, string name, string code)
        {
            ID = id;
            Name = name;
            Code = code;
        }

        public int ID { get; }
        public string Name { get; }
        public string Code { get; }

        public static DurationUnit[] All => new[] { Day, Hour, Minute, Second };

        /// <summary>
        /// String == is ordinal and case-sensitive, so "h" finds no unit; an unknown or null code
        /// returns null.
        /// </summary>
        public static DurationUnit FromCode(string code) => All.FirstOrDefault(x => x.Code == code);
    }
}
