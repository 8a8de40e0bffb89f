// Field commands: each reads or writes one field (FieldID) of an entity; the note engine and HL7 resolve field names to them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using WinApp.ExpressionValidators;
using WinApp.Objects;

namespace MelriRel.DataAccess.FieldIDs
{
    // The type of value a field command holds; assignments are checked against it.
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class FieldTypeCodeAttribute : Attribute
    {
        public FieldTypeCodeAttribute(TypeCode typeCode) { TypeCode = typeCode; }

        public TypeCode TypeCode { get; }
    }
}

namespace MelriRel.DataAccess.FieldCommands
{
    public interface IWritePropertyCommand
    {
        bool WriteEntityProperty(Patient patient, IIDEntity entity, FieldRawValue value);
    }

    // A command whose value is picked in a popup list rather than typed.
    public interface IPopupCommand
    {
    }

    public abstract class CommandBase
    {
        protected CommandBase(FieldID fieldID)
        {
            FieldID = fieldID;
        }

        public FieldID FieldID { get; }

        public virtual bool ValidationAfterPropertyWritten => false;

        public virtual ExpressionValidatorResultCollection DoValidation(IIDEntity entity, object fieldRange)
        {
            return new ExpressionValidatorResultCollection();
        }

        // The field's value on the owner entity; raw gives the stored value, otherwise the text shown in a note.
        public abstract object GetValue(object owner, bool raw);
    }

    // A command for a field known at build time: it reads and writes the entity property named after the field.
    [FieldTypeCode(TypeCode.String)]
    public class FixedFieldCommandBase : CommandBase, IWritePropertyCommand
    {
        public FixedFieldCommandBase(FieldID fieldID)
            : base(fieldID)
        {
        }

        public Func<IIDEntity> EntityFactory { get; set; }

        protected virtual string PropertyName => new string((FieldID.FieldName ?? string.Empty).Where(char.IsLetterOrDigit).ToArray());

        protected PropertyInfo GetProperty(object owner)
        {
            return owner?.GetType().GetProperty(PropertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        public override object GetValue(object owner, bool raw)
        {
            var property = GetProperty(owner);
            if (property == null)
                return null;
            var value = property.GetValue(owner, null);
            if (raw || value == null)
                return value;
            if (value is DateTime date)
                return date.TimeOfDay == TimeSpan.Zero ? date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) : date.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
            if (value is bool b)
                return b ? "Yes" : "No";
            return value;
        }

        public virtual bool WriteEntityProperty(Patient patient, IIDEntity entity, FieldRawValue value)
        {
            var property = GetProperty(entity);
            if (property == null || !property.CanWrite || value == null)
                return false;
            object converted;
            if (!TryConvert(value.Text, property.PropertyType, out converted))
                return false;
            property.SetValue(entity, converted, null);
            return true;
        }

        protected static bool TryConvert(string text, Type type, out object value)
        {
            value = null;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            text = text?.Trim();
            if (string.IsNullOrEmpty(text))
                return target == typeof(string) || target != type || !target.IsValueType;
            try
            {
                if (target == typeof(string))
                    value = text;
                else if (target == typeof(bool))
                    value = text.Equals("yes", StringComparison.OrdinalIgnoreCase) || text.Equals("true", StringComparison.OrdinalIgnoreCase) || text == "1";
                else if (target == typeof(DateTime))
                    // HL7 timestamps (yyyyMMdd[HHmm[ss]]) or a date as a note writes it.
                    value = DateTime.TryParseExact(text, new[] { "yyyyMMdd", "yyyyMMddHHmm", "yyyyMMddHHmmss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var hl7) ? hl7 : DateTime.Parse(text, CultureInfo.InvariantCulture);
                else if (target.IsEnum)
                    value = Enum.Parse(target, text, true);
                else
                    value = Convert.ChangeType(text, target, CultureInfo.InvariantCulture);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }

    // A date or date-time field: assignments to it must carry a date.
    [FieldTypeCode(TypeCode.DateTime)]
    public class DateTimeFieldCommand : FixedFieldCommandBase
    {
        public DateTimeFieldCommand(FieldID fieldID)
            : base(fieldID)
        {
        }
    }

    // Age in whole years, worked out from the owner's Birthday on the day the note is filled.
    [FieldTypeCode(TypeCode.Int32)]
    public class AgeFieldCommand : FixedFieldCommandBase
    {
        public AgeFieldCommand(FieldID fieldID)
            : base(fieldID)
        {
        }

        protected override string PropertyName => "Birthday";

        public override object GetValue(object owner, bool raw)
        {
            var birthday = GetProperty(owner)?.GetValue(owner, null) as DateTime?;
            if (birthday == null)
                return null;
            var today = DateTime.Today;
            int age = today.Year - birthday.Value.Year;
            if (birthday.Value.Date > today.AddYears(-age))
                age--;
            return age;
        }

        public override bool WriteEntityProperty(Patient patient, IIDEntity entity, FieldRawValue value)
        {
            return false;
        }
    }

    // Sex: the row keeps the SexEntity ID, a note shows and takes its name ("Female", or its first letter).
    public class SexFieldCommand : FixedFieldCommandBase
    {
        public SexFieldCommand(FieldID fieldID)
            : base(fieldID)
        {
        }

        public override object GetValue(object owner, bool raw)
        {
            var value = base.GetValue(owner, true);
            return raw ? value : Enums.SexEntity.GetName(value as byte?);
        }

        public override bool WriteEntityProperty(Patient patient, IIDEntity entity, FieldRawValue value)
        {
            var text = value?.Text?.Trim() ?? "";
            var sex = Enums.SexEntity.Items.FirstOrDefault(x => text.Length > 0 && (text.Length == 1 ? x.Name.StartsWith(text, StringComparison.OrdinalIgnoreCase) : x.Name.Equals(text, StringComparison.OrdinalIgnoreCase)));
            return base.WriteEntityProperty(patient, entity, sex == null ? value : sex.ID.ToString(CultureInfo.InvariantCulture).ToRaw());
        }
    }

    // A field of the note itself: its date and time come from the note's creation, the user is the one signed in.
    public class EmbeddedSystemFieldCommand : FixedFieldCommandBase
    {
        public EmbeddedSystemFieldCommand(FieldID fieldID)
            : base(fieldID)
        {
        }

        public override object GetValue(object owner, bool raw)
        {
            var created = (owner as ICreateDateEntity)?.CreatedDate;
            if (FieldID == EmbededSystemFieldID.Date)
                return created?.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            if (FieldID == EmbededSystemFieldID.Time)
                return created?.ToString("hh:mm tt", CultureInfo.InvariantCulture);
            if (FieldID == EmbededSystemFieldID.User)
                return WinApp.App.UserName;
            return base.GetValue(owner, raw);
        }

        public override bool WriteEntityProperty(Patient patient, IIDEntity entity, FieldRawValue value)
        {
            return false;
        }
    }

    // The text an assignment gives a field, as typed in the note.
    public class FieldRawValue
    {
        public FieldRawValue(string text)
        {
            Text = text ?? string.Empty;
        }

        public string Text { get; }

        // A value still holding a keyboard quick word (<Keyboard...>) waits for the user's entry.
        public bool IsKeyboard()
        {
            return Text.TrimStart().StartsWith("<Keyboard", StringComparison.OrdinalIgnoreCase);
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public static class FieldRawValueExtensions
    {
        public static FieldRawValue ToRaw(this string text)
        {
            return new FieldRawValue(text);
        }
    }
}

namespace MelriRel.DataAccess.FieldCommands
{
    // A field a user added on a custom tab; EntityType names the built-in field group whose entity owns the tab.
    public class CustomFieldCommand : CommandBase
    {
        public CustomFieldCommand(FieldID fieldID, CustomFieldOwner entityType)
            : base(fieldID)
        {
            EntityType = entityType;
        }

        public CustomFieldOwner EntityType { get; }

        // Custom field values live in the custom tab tables, not on the entity.
        public override object GetValue(object owner, bool raw)
        {
            return null;
        }
    }

    public class CustomFieldOwner
    {
        public CustomFieldOwner(FieldID fieldID)
        {
            FieldID = fieldID;
        }

        public FieldID FieldID { get; }
    }
}
