/*
 * Builds database queries that find patients matching values from an HL7 message, following a
 * connection's configured entity matchings. GetPatients passes the shared base method
 * GetMatchedEntities two things: the field IDs this class registers and the static Filter
 * callback. Filter looks up the nested builder registered under a field ID and lets it add one
 * Where clause to the patient query it receives. Each nested builder ties one patient field ID,
 * tagged as Text or Date matching data, to one column of vPatientList. The final query is turned
 * into ID and name pairs, or optionally inverted to the patients that did not match.
 */
using HL7Lib.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.HL7;
using WinApp;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.HL7Connector.EntityMatchers
{
    /// <summary>
    /// Base for all patient criteria. Each concrete nested class supplies one field ID and one
    /// Filter override. The static members route a matching field ID to the right nested builder.
    /// </summary>
    public abstract class PatientMatchingSqlBuilder : EntityMatchingSqlBuilder<vPatientList>
    {
        /// <summary>
        /// Maps each supported field ID to the builder that filters on it. Its keys are the field
        /// list handed to GetMatchedEntities, and Filter reads it by key, so a builder absent from
        /// this map is never used.
        /// </summary>
        private static readonly IDictionary<FieldID, PatientMatchingSqlBuilder> _fieldIDs = new Dictionary<FieldID, PatientMatchingSqlBuilder>();

        /// <summary>
        /// The static constructor replaces the empty dictionary from the field initializer with the
        /// map returned by GetFieldIDs. It runs once, before any static member of this class is
        /// used.
        /// </summary>
        static PatientMatchingSqlBuilder()
        {
            _fieldIDs = GetFieldIDs<PatientMatchingSqlBuilder>();
        }

        /// <summary>
        /// Returns the patients selected by the connection's matchings as ID and name pairs. When
        /// negationIfFiltered is set, it returns the patients outside that selection instead. The
        /// result is always a new list, and it is empty when GetMatchedEntities reports no applied
        /// filter.
        /// </summary>
        public static IList<IDName> GetPatients(IDataContextWrapper dc, HL7Lib.Base.HL7Message message, HL7Connection connection, IList<HL7ConnectionEntityMatching> entityMatchings, HL7GlobalCache cache, IHL7JobLogger logger, bool negationIfFiltered)
        {
            // Item1 is the composed patient query and Item2 tells whether filtering produced a
            // match. The entity name "Patient" and the Filter callback are handed through to the
            // shared matching logic.
            Tuple<IQueryable<vPatientList>, bool> patients = GetMatchedEntities(dc, message, connection, entityMatchings, cache, _fieldIDs.Select(x => x.Key).ToList(), logger, "Patient", Filter);

            // When Item2 is false, the query in Item1 is ignored entirely and execution goes to
            // the empty list at the end.
            if(patients.Item2)  
            {
                if (negationIfFiltered)
                {
                    // Any outcome of filtering other than a match (Item2 false) falls through to
                    // the empty list below, even when negationIfFiltered is set, so negation only
                    // inverts a filter that was actually applied. Here the matched IDs are
                    // subtracted from all patient IDs, and the result stays a query that the
                    // next query builds on.
                    IQueryable<int> ids = dc.GetEntities<vPatientList>().Select(x => x.ID).Except(patients.Item1.Select(x => x.ID));
                    // The second query reloads ID and name for the non-matching IDs. The query
                    // from the previous step is composed into it through Contains, so both run
                    // together as a single database query.
                    return dc.GetEntities<vPatientList>().Where(x => ids.Contains(x.ID)).Select(x => new IDName{ID = x.ID, Name = x.Name }).ToList();
                }
                else
                {
                    // ToList runs the composed query here. Only ID and Name are projected, so the
                    // database returns just those two columns per matching patient.
                    return patients.Item1.Select(x => new IDName{ID = x.ID, Name = x.Name }).ToList();
                }
            }

            // Returned both when nothing matched and when negation was requested without an
            // applied filter. So an empty result never means "all patients".
            return new List<IDName>();
        }

        /// <summary>
        /// Callback given to GetMatchedEntities. It turns one (field ID, value, operator) criterion
        /// into a narrower query by handing it to the builder registered for that field ID.
        /// </summary>
        private static IQueryable<vPatientList> Filter(FieldID fieldID, ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
        {
            // The dictionary key is the field ID itself. The call goes to the instance Filter
            // overload of that builder, which takes no field ID because each builder knows its
            // own.
            return _fieldIDs[fieldID].Filter(value, patients, op);
        }

        /// <summary>
        /// Implementations must return a query derived from patients, either narrowed by one
        /// condition or unchanged. Every override here returns the same patients query when it
        /// cannot build a condition.
        /// </summary>
        protected abstract IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op);

        /// <summary>
        /// Base for builders whose value is compared as a string. It tags the field ID with
        /// HL7DataType.Text so the matching layer treats the value as text.
        /// </summary>
        private abstract class PatientMatchingTextSqlBuilder : PatientMatchingSqlBuilder
        {
            /// <summary>
            /// The plain field ID of the column this builder filters on.
            /// FieldIDWithMatchingDataType is derived from it.
            /// </summary>
            protected abstract PatientFieldID FieldID { get; }

            protected override FieldID FieldIDWithMatchingDataType
            {
                get
                {
                    // The abstract FieldID property is read on each access. The data type is set
                    // on the returned instance before it is handed back.
                    PatientFieldID id = FieldID;
                    id.EntityMatchingDataType = HL7DataType.Text;
                    return id;
                }
            }
        }

        /// <summary>
        /// Base for builders whose value is a date. Its override is sealed, so every date builder
        /// reports HL7DataType.Date.
        /// </summary>
        private abstract class PatientMatchingDateSqlBuilder : PatientMatchingSqlBuilder
        {
            protected abstract PatientFieldID FieldID { get; }

            protected sealed override FieldID FieldIDWithMatchingDataType
            {
                get
                {
                    // Same pattern as the text base, but the field ID is tagged as Date. This tag
                    // pairs with the date conversion done in Birthday's Filter.
                    PatientFieldID id = FieldID;
                    id.EntityMatchingDataType = HL7DataType.Date;
                    return id;
                }
            }
        }

        /// <summary>
        /// Filters on the patient Code column with exact string equality or inequality.
        /// </summary>
        private class Code : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    // This field ID comes from ExcelPatientFieldID rather than PatientFieldID,
                    // while the property type is PatientFieldID.
                    return ExcelPatientFieldID.Code;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                // Only CompareOp.Equal yields equality. Every other operator value takes the else
                // branch and yields inequality. The same two-way split is used by all builders in
                // this class.
                if (op == CompareOp.Equal)
                {
                    // The value is turned into a string with ToString and compared whole against
                    // the column. No trimming or partial match is applied.
                    return patients.Where(x => x.Code == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.Code != value.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Each text builder below follows the Code pattern. Each ties one PatientFieldID to the
        /// vPatientList column of the same name, except OfficePhone.
        /// </summary>
        private class FirstName : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.FirstName;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.FirstName == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.FirstName != value.Value.ToString());
                }
            }
        }

        private class LastName : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.LastName;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.LastName == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.LastName != value.Value.ToString());
                }
            }
        }

        private class MaidenName : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.MaidenName;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.MaidenName == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.MaidenName != value.Value.ToString());
                }
            }
        }

        private class MiddleName : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.MiddleName;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.MiddleName == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.MiddleName != value.Value.ToString());
                }
            }
        }

        /// <summary>
        /// The only date builder. It normalizes the incoming HL7 value before comparing it with the
        /// Birthday column.
        /// </summary>
        private class Birthday : PatientMatchingDateSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.Birthday;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                // The raw value is converted by the Date processor using the matching's
                // DataFormat. The formatted text in v.Value is then parsed below.
                InternalValue v = HL7DataTypeProcessor.Create(HL7DataType.Date, value.Dc, value.Cache).FormatHL7Value(value.DataFormat, new HL7Value(value.Value.ToString()));

                // A blank converted value adds no condition, so this criterion neither narrows nor
                // excludes any patient, whatever the operator.
                if (!StringHelper.IsBlank(v.Value))
                {
                    try
                    {
                        // Only this exact pattern is accepted, for example "03/14/1980 00:00:00".
                        // Time is dropped with .Date, so only the calendar day is compared with
                        // Birthday. The invariant culture is used for parsing.
                        DateTime dt1 = DateTime.ParseExact(v.Value, "MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).Date;

                        // Equal keeps patients born on dt1. Any other operator keeps patients
                        // whose Birthday differs from dt1.
                        if (op == CompareOp.Equal)
                        {
                            return patients.Where(x => x.Birthday == dt1);
                        }
                        else
                        {
                            return patients.Where(x => x.Birthday != dt1);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from parsing is logged through the value's logger and not
                        // rethrown, for example text that does not fit the exact pattern. Other
                        // criteria can therefore still be applied.
                        value.Logger.LogException(ex);
                        // On a failed parse the query is returned unchanged, so a malformed date
                        // silently drops this criterion instead of matching no one.
                        return patients;
                    }
                }
                else
                {
                    // Same result as a blank date: the incoming query passes through unfiltered.
                    return patients;
                }
            }
        }

        /// <summary>
        /// Compares the first address line exactly. Any operator other than Equal gives inequality.
        /// </summary>
        private class AddressLine1 : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.AddressLine1;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.AddressLine1 == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.AddressLine1 != value.Value.ToString());
                }
            }
        }

        private class AddressLine2 : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.AddressLine2;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.AddressLine2 == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.AddressLine2 != value.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Zip codes are compared as whole strings, so formatting differences such as an added
        /// suffix make values unequal.
        /// </summary>
        private class ZipCode : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.ZipCode;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.ZipCode == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.ZipCode != value.Value.ToString());
                }
            }
        }

        private class City : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.City;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.City == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.City != value.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Compares the home phone as an exact string. Digits are not normalized here, so
        /// punctuation in the value affects the match.
        /// </summary>
        private class HomePhone : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.HomePhone;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.HomePhone == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.HomePhone != value.Value.ToString());
                }
            }
        }

        /// <summary>
        /// The OfficePhone field ID is matched against the WorkPhone column of vPatientList; the
        /// two names differ.
        /// </summary>
        private class OfficePhone : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.OfficePhone;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    // The same whole-string equality as the other phone builders, applied to
                    // WorkPhone.
                    return patients.Where(x => x.WorkPhone == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.WorkPhone != value.Value.ToString());
                }
            }
        }

        private class MobilePhone : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.MobilePhone;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.MobilePhone == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.MobilePhone != value.Value.ToString());
                }
            }
        }

        private class Fax : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.Fax;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.Fax == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.Fax != value.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Compares the home email address exactly as the HL7 value is converted to a string.
        /// </summary>
        private class HomeEmail : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.HomeEmail;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.HomeEmail == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.HomeEmail != value.Value.ToString());
                }
            }
        }

        private class PagerPhone : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.PagerPhone;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.PagerPhone == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.PagerPhone != value.Value.ToString());
                }
            }
        }

        private class WorkEmail : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.WorkEmail;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.WorkEmail == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.WorkEmail != value.Value.ToString());
                }
            }
        }

        private class OtherPhone : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.OtherPhone;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.OtherPhone == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.OtherPhone != value.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Compares the contact alias column exactly. Any operator other than Equal gives
        /// inequality.
        /// </summary>
        private class ContactAlias : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.ContactAlias;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.ContactAlias == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.ContactAlias != value.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Last registered text builder. It filters ContactNickName with the same exact Equal or
        /// inequality rule as the others.
        /// </summary>
        private class ContactNickName : PatientMatchingTextSqlBuilder
        {
            protected override PatientFieldID FieldID
            {
                get
                {
                    return PatientFieldID.ContactNickName;
                }
            }

            protected override IQueryable<vPatientList> Filter(ValueDataFormat value, IQueryable<vPatientList> patients, CompareOp op)
            {
                if (op == CompareOp.Equal)
                {
                    return patients.Where(x => x.ContactNickName == value.Value.ToString());
                }
                else
                {
                    return patients.Where(x => x.ContactNickName != value.Value.ToString());
                }
            }
        }
    }
}
