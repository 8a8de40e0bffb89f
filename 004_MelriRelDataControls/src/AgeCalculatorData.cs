/*
 * Holds an optional date and an optional age as an immutable pair, and round-trips the pair
 * through a string made of the date text, an underscore and the age text. The implicit conversion
 * to string and the explicit parse back let the pair be stored as an editor's EditValue. Parsing
 * never throws: any part that fails to parse becomes null.
 */
using System;
using System.Text;

namespace MelriRel.DataControls
{
    public struct AgeCalculatorData
    {
        private readonly DateTime? _date;
        private readonly int? _age;

        public int? Age
        {
            get { return this._age; }
        }

        public DateTime? Date
        {
            get { return this._date; }
        }

        public AgeCalculatorData(DateTime? date, int? age)
        {
            this._date = date;
            this._age = age;
        }

        public override string ToString()
        {
            // A null part becomes an empty segment, so (null, null) gives "_" and a date with no
            // age gives the date text followed by "_".
            return new StringBuilder(this._date.ToString()).Append('_').Append(this._age).ToString();
        }

        public static implicit operator string(AgeCalculatorData data)
        {
            return data.ToString();
        }

        public static explicit operator AgeCalculatorData(string value)
        {
            if (value == null) return new AgeCalculatorData(null, null);
            string[] splits = value.Split('_');
            if (splits.Length == 0) return new AgeCalculatorData(null, null);

            // Text without an underscore is read as a date alone.
            if (splits.Length == 1)
            {
                DateTime date;
                if (DateTime.TryParse(splits[0], out date))
                    return new AgeCalculatorData(date, null);
                return new AgeCalculatorData(null, null);
            }
            DateTime explicitDate;
            if (DateTime.TryParse(splits[0], out explicitDate))
            {
                int age;
                if (int.TryParse(splits[1], out age))
                    return new AgeCalculatorData(explicitDate, age);
                
                return new AgeCalculatorData(explicitDate, null);
            }
            // The date failed to parse, but the second segment may still hold the age. For
            // example, "_42" gives (null, 42). Segments after the second are ignored.
            int defDate;
            if (int.TryParse(splits[1], out defDate))
            {
                return new AgeCalculatorData(null, defDate);
            }
            return new AgeCalculatorData(null, null);
        }

        /// <summary>
        /// Accepts either a serialized string or a boxed AgeCalculatorData, because both go through
        /// ToString and then the parser. Null gives an empty pair.
        /// </summary>
        public static AgeCalculatorData ConvertFromObject(object value)
        {
            if (value == null) return new AgeCalculatorData(null, null);
            return (AgeCalculatorData)value.ToString();
        }
    }
}
