/*
 * Finds the providers an incoming HL7 message refers to by narrowing a vProvider query one field
 * at a time. Each nested leaf class pairs one ProviderFieldID with an exact-equality filter on one
 * vProvider column. The static map links field IDs to builder instances. GetProviders hands the
 * map's keys and the static Filter dispatcher to the inherited GetMatchedEntities, which calls
 * back into Filter for the fields it matches on. The matched rows come back as ID/name pairs, or
 * as an empty list when the match is not flagged as found.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq.SqlClient;

using WinApp.Objects;
using MelriRel.DataAccess;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.HL7;
using MelriRel.BussinessManager.HL7;

namespace MelriRel.HL7Connector.EntityMatchers
{
    /// <summary>
    /// Base for the per-field provider filters: a derived type supplies the field ID and the query
    /// restriction, and the static members run a whole match over them.
    /// </summary>
    public abstract class ProviderMatchingSqlBuilder : EntityMatchingSqlBuilder<vProvider>
    {

        /// <summary>
        /// Maps each field ID to the builder instance that filters on it. The field is private and
        /// only read after the static constructor assigns it, so every GetProviders call shares the
        /// same map.
        /// </summary>
        private static readonly IDictionary<FieldID, ProviderMatchingSqlBuilder> _fieldIDs = new Dictionary<FieldID, ProviderMatchingSqlBuilder>();

        /// <summary>
        /// Field initializers run before this body, so the empty dictionary above is replaced
        /// before GetProviders or Filter can read the map.
        /// </summary>
        static ProviderMatchingSqlBuilder()
        {
            // Whatever GetFieldIDs returns for this builder type becomes the full set of
            // filterable fields. A field ID missing from it cannot be dispatched, because the
            // dictionary indexer in Filter throws KeyNotFoundException.
            _fieldIDs = GetFieldIDs<ProviderMatchingSqlBuilder>();
        }
        /// <summary>
        /// Returns the providers matching the message under the given entity-matching settings. The
        /// data context, connection, cache and logger are only passed through to
        /// GetMatchedEntities.
        /// </summary>
        public static IList<IDName> GetProviders(IDataContextWrapper dc, HL7Lib.Base.HL7Message message, HL7Connection connection, HL7GlobalCache cache, IList<HL7ConnectionEntityMatching> entityMatchings, IHL7JobLogger logger)
        {
            // Every registered field ID is passed as the precedence list, in the order the map
            // enumerates its keys.
            var precedenceFieldID = _fieldIDs.Select(x => x.Key).ToList();

            // "Provider" is the entity label passed along, and the static Filter is the callback
            // that narrows the query per field. The result is a pair: the matched entities in
            // Item1 and a found flag in Item2.
            var entityWithFoundFlag = GetMatchedEntities(dc, message, connection, entityMatchings, cache, precedenceFieldID, logger, "Provider", Filter);

            // Rows are returned only when the found flag is set. Otherwise the caller gets an
            // empty list, not null, and anything in Item1 is ignored.
            if (entityWithFoundFlag.Item2)
            {
                // Projects each vProvider to IDName, taking Name from the NAME column, the same
                // column the FullTitle filter compares against.
                return entityWithFoundFlag.Item1.Select(x => new IDName { ID = x.ID, Name = x.NAME }).ToList();
            }
            else
            {
                return new List<IDName>();
            }
        }

        /// <summary>
        /// Adapts the instance filters to the callback shape GetMatchedEntities expects. It looks
        /// up the builder registered under fieldID and lets that instance add its own Where clause
        /// to the incoming query. The CompareOp argument does not reach the instance filters, so
        /// every leaf applies plain equality.
        /// </summary>
        private static IQueryable<vProvider> Filter(FieldID fieldID, ValueDataFormat value, IQueryable<vProvider> providers, CompareOp code) => _fieldIDs[fieldID].Filter(value, providers);

        /// <summary>
        /// Each leaf returns the query restricted to rows whose column equals value.Value as text.
        /// Where only composes the query; nothing runs against the database here.
        /// </summary>
        protected abstract IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers);

        // Provider
        #region Non-Unique FieldID

        private abstract class ProviderMatchingTextSqlBuilder : ProviderMatchingSqlBuilder
        {
            /// <summary>
            /// The provider field this builder matches on, read each time
            /// FieldIDWithMatchingDataType is evaluated.
            /// </summary>
            protected abstract ProviderFieldID FieldID { get; }

            /// <summary>
            /// Returns the leaf's field ID with EntityMatchingDataType set to Text, so derived
            /// leaves only have to name their field.
            /// </summary>
            protected override FieldID FieldIDWithMatchingDataType
            {
                get
                {
                    var fieldID = FieldID;
                    // The type is assigned on every read, so the returned field ID is always
                    // tagged Text, whatever it held before.
                    fieldID.EntityMatchingDataType = HL7DataType.Text;
                    return fieldID;
                }
            }

        }

        /// <summary>
        /// Counterpart of the text base that tags the field ID as Date instead of Text.
        /// </summary>
        private abstract class ProviderMatchingDateSqlBuilder : PatientMatchingSqlBuilder
        {
            protected abstract ProviderFieldID FieldID { get; }

            /// <summary>
            /// Sealed, so a derived class can choose only its FieldID and cannot change the Date
            /// tagging.
            /// </summary>
            protected sealed override FieldID FieldIDWithMatchingDataType
            {
                get
                {
                    var fieldID = FieldID;
                    // Assigned on every read, so the returned field ID always carries Date.
                    fieldID.EntityMatchingDataType = HL7DataType.Date;
                    return fieldID;
                }
            }
        }

        /// <summary>
        /// Leaf for the first name; like every leaf below, it compares one column with
        /// value.Value.ToString(), so value.Value must not be null.
        /// </summary>
        private class FirstName : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.FirstName; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                // Exact equality: no trimming or case folding is applied here before comparing.
                return providers.Where(x => x.FirstName == value.Value.ToString());
            }
        }
        private class LastName : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.LastName; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.LastName == value.Value.ToString());
            }
        }
        
        private class AddressLine1 : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.AddressLine1; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.AddressLine1 == value.Value.ToString());
            }
        }

        private class AddressLine2 : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.AddressLine2; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.AddressLine2 == value.Value.ToString());
            }
        }

        /// <summary>
        /// Leaf for the zip code, matched as text, so a value like 02134 must keep its leading zero
        /// to match.
        /// </summary>
        private class ZipCode : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.ZipCode; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(p => p.ZipCode == value.Value.ToString());
            }
        }
        /// <summary>
        /// The CityName field ID is matched against the City column; the field name and column name
        /// differ.
        /// </summary>
        private class City : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.CityName; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.City == value.Value.ToString());
            }
        }

        private class HomePhone : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.HomePhone; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.HomePhone == value.Value.ToString());
            }
        }
        /// <summary>
        /// The OfficePhone field ID is compared with the WorkPhone column, not a column named
        /// OfficePhone.
        /// </summary>
        private class OfficePhone : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.OfficePhone; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                // For example, an OfficePhone value of 555-0100 keeps only rows whose WorkPhone is
                // exactly 555-0100.
                return providers.Where(x => x.WorkPhone == value.Value.ToString());
            }
        }
        private class MobilePhone : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.MobilePhone; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.MobilePhone == value.Value.ToString());
            }
        }
        private class Fax : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.Fax; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.Fax == value.Value.ToString());
            }
        }
        private class HomeEmail : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.HomeEmail; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.HomeEmail == value.Value.ToString());
            }
        }
        private class PagerPhone : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.PagerPhone; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.PagerPhone == value.Value.ToString());
            }
        }
        private class WorkEmail : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.WorkEmail; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.WorkEmail == value.Value.ToString());
            }
        }
        private class OtherPhone : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.OtherPhone; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.OtherPhone == value.Value.ToString());
            }
        }
        /// <summary>
        /// Leaf for the provider Code column, compared as exact text like the rest.
        /// </summary>
        private class Code : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.Code; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.Code == value.Value.ToString());
            }
        }
        /// <summary>
        /// The FullTitle field ID is matched against NAME, the combined name column that
        /// GetProviders also returns as Name.
        /// </summary>
        private class FullTitle : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.FullTitle; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                // The whole incoming value must equal NAME; a partial name does not match.
                return providers.Where(x => x.NAME == value.Value.ToString());
            }
        }

        private class MiddleInitial : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.MiddleInitial; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.MiddleInitial == value.Value.ToString());
            }
        }

        /// <summary>
        /// The extension is compared as its own column, separate from the OfficePhone match on
        /// WorkPhone.
        /// </summary>
        private class OfficePhoneExt : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.OfficePhoneExt; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.OfficePhoneExt == value.Value.ToString());
            }
        }

        /// <summary>
        /// Identifier leaves from here on compare the raw text exactly, so separators or padding in
        /// the message must match the stored value.
        /// </summary>
        private class UPIN : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.UPIN; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.UPIN == value.Value.ToString());
            }
        }

        /// <summary>
        /// NPI is matched only against this provider's NPI column; the group-level number has its
        /// own leaf below.
        /// </summary>
        private class NPI : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.NPI; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.NPI == value.Value.ToString());
            }
        }

        /// <summary>
        /// Matches the GroupNPI column, independently of the individual NPI leaf above.
        /// </summary>
        private class GroupNPI : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.GroupNPI; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.GroupNPI == value.Value.ToString());
            }
        }

        private class DEANumber : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.DEANumber; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.DEANumber == value.Value.ToString());
            }
        }

        /// <summary>
        /// Each of the two state license columns has its own field ID; a value given for
        /// StateLicense1 is never checked against StateLicense2.
        /// </summary>
        private class StateLicense1 : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.StateLicense1; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.StateLicense1 == value.Value.ToString());
            }
        }

        private class StateLicense2 : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.StateLicense2; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.StateLicense2 == value.Value.ToString());
            }
        }

        /// <summary>
        /// Matches the Other1 column as exact text.
        /// </summary>
        private class Other1 : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.Other1; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.Other1 == value.Value.ToString());
            }
        }

        /// <summary>
        /// Matches the LicenseSSN column as exact text; the value is passed through unchanged.
        /// </summary>
        private class LicenseSSN : ProviderMatchingTextSqlBuilder
        {
            protected override ProviderFieldID FieldID { get { return ProviderFieldID.LicenseSSN; } }

            protected override IQueryable<vProvider> Filter(ValueDataFormat value, IQueryable<vProvider> providers)
            {
                return providers.Where(x => x.LicenseSSN == value.Value.ToString());
            }
        }

        #endregion

    }
}
