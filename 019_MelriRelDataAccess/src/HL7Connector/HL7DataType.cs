// The data types a mapped HL7 value can have, and how a value of a type is read from its HL7 text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.DataAccess.HL7
{
    public sealed class HL7DataType
    {
        private static readonly List<HL7DataType> s_all = new List<HL7DataType>();

        public static readonly HL7DataType Text = new HL7DataType(1, "Text", true);
        public static readonly HL7DataType Date = new HL7DataType(2, "Date", false);
        public static readonly HL7DataType Numeric = new HL7DataType(3, "Numeric", false);
        public static readonly HL7DataType RepeatingSegmentAutoIncrement = new HL7DataType(4, "Repeating Segment Auto Increment", false);
        public static readonly HL7DataType UUID = new HL7DataType(5, "UUID", false);

        private HL7DataType(int id, string name, bool supportInboundCrossReference)
        {
            ID = id;
            Name = name;
            SupportInboundCrossReference = supportInboundCrossReference;
            s_all.Add(this);
        }

        public int ID { get; }
        public string Name { get; }

        // Whether imported values of this type may be translated through cross references.
        public bool SupportInboundCrossReference { get; }

        public static IList<HL7DataType> All => s_all.AsReadOnly();

        // The fields an imported cross reference may look its internal value up by; none for the built-in types.
        public IList<FieldID> GetInboundCrossReferenceFieldIDs() => new List<FieldID>();

        // Null for an unknown ID.
        public static explicit operator HL7DataType(int id) => s_all.FirstOrDefault(x => x.ID == id);

        public override string ToString() => Name;
    }

    // A value as the practice database holds it, from an HL7 value.
    public class InternalValue
    {
        public InternalValue(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    public class HL7DataTypeProcessor
    {
        private readonly HL7DataType _dataType;

        private HL7DataTypeProcessor(HL7DataType dataType)
        {
            _dataType = dataType;
        }

        // The editor of a cross reference's internal value: a date editor for dates, a number editor for numbers, else the grid's text editor (null).
        public static DevExpress.XtraEditors.Repository.RepositoryItem CreateRepositoryItemForImportingInternalField(IDataContextWrapper dc, int dataTypeID, string internalFieldIDForImporting)
        {
            var type = (HL7DataType)dataTypeID;
            if (type == HL7DataType.Date)
                return new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            if (type == HL7DataType.Numeric)
                return new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            return null;
        }

        public static HL7DataTypeProcessor Create(HL7DataType dataType, IDataContextWrapper dc, HL7GlobalCache cache)
        {
            return new HL7DataTypeProcessor(dataType ?? HL7DataType.Text);
        }

        // A date is read with the given format (HL7's yyyyMMdd[HHmm[ss]] when blank) and given as "MM/dd/yyyy HH:mm:ss"; an unreadable date gives an empty value.
        public InternalValue FormatHL7Value(string dataFormat, HL7Value value)
        {
            var text = value?.Value?.Trim();
            if (_dataType != HL7DataType.Date || string.IsNullOrEmpty(text))
                return new InternalValue(text);

            var formats = string.IsNullOrWhiteSpace(dataFormat) ? new[] { "yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMdd" } : new[] { dataFormat.Trim() };
            var digits = new string(text.TakeWhile(c => c != '+' && c != '-' && c != '.').ToArray());
            return DateTime.TryParseExact(string.IsNullOrWhiteSpace(dataFormat) ? digits : text, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                ? new InternalValue(date.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture))
                : new InternalValue(string.Empty);
        }
    }
}

namespace MelriRel.DataAccess.Entities
{
    using MelriRel.DataAccess.HL7;

    public partial class HL7SegmentSequenceMapping
    {
        [System.Data.Linq.Mapping.Column] public int DataTypeID { get; set; }

        public HL7DataType HL7DataType => (HL7DataType)DataTypeID ?? HL7DataType.Text;
    }
}
