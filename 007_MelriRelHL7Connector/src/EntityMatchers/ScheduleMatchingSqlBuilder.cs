/*
 * Finds the schedule rows in the vScheduleList view that an HL7 message matches and returns them
 * as ID and description pairs. GetSchedules gives the shared GetMatchedEntities routine the field
 * IDs from the static dictionary and the static Filter callback. That callback looks up the nested
 * builder for each field and lets it narrow the query. The nested text and date base classes set
 * the matching data type on each field ID, and each concrete builder adds one equality condition
 * on a view column.
 */
using System.Collections.Generic;
using System.Linq;
using HL7Lib.Base;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.HL7;
using WinApp.Objects;

// ReSharper disable InconsistentNaming
namespace MelriRel.HL7Connector.EntityMatchers
{
    public abstract class ScheduleMatchingSqlBuilder : EntityMatchingSqlBuilder<vScheduleList>
    {
        /// <summary>
        /// Keyed by field ID so that Filter can send each condition to the builder for that field.
        /// The empty dictionary from the initializer is replaced in the static constructor, which
        /// runs after it.
        /// </summary>
        private static readonly IDictionary<FieldID, ScheduleMatchingSqlBuilder> _fieldIDs =
            new Dictionary<FieldID, ScheduleMatchingSqlBuilder>();

        static ScheduleMatchingSqlBuilder()
        {
            _fieldIDs = GetFieldIDs<ScheduleMatchingSqlBuilder>();
        }

        public static IList<IDName> GetSchedules(IDataContextWrapper dc, HL7Message message, HL7Connection connection,
            IList<HL7ConnectionEntityMatching> entityMatchings, HL7GlobalCache cache, IHL7JobLogger logger,
            bool negationIfFiltered)
        {
            // Item1 holds the matched view rows and Item2 tells whether matching was applied. A
            // non-empty result is built only when Item2 is true.
            var schedulers = GetMatchedEntities(dc, message, connection, entityMatchings, cache,
                    _fieldIDs.Select(x => x.Key).ToList(), logger, "Schedulers", Filter);

            if (schedulers.Item2)
            {
                // With negation, the caller gets every schedule that did not match instead of the
                // ones that did.
                if (negationIfFiltered)
                {
                    // A set difference on IDs. If the view holds IDs 1, 2 and 3 and the match
                    // returned only 2, then ids yields 1 and 3.
                    IQueryable<int> ids =
                        dc.GetEntities<vScheduleList>().Select(x => x.ID).Except(schedulers.Item1.Select(x => x.ID));

                    // The view is queried a second time to turn the leftover IDs into ID/name
                    // pairs, and ids.Contains becomes a subquery of that one database query.
                    return dc.GetEntities<vScheduleList>().Where(x => ids.Contains(x.ID)).Select(x => new IDName
                    {
                        ID = x.ID,
                        Name = x.Description
                    }).ToList();
                }

                return schedulers.Item1.Select(x => new IDName
                {
                    ID = x.ID,
                    Name = x.Description
                }).ToList();
            }

            // When no matching was applied, the result is empty even if negation was requested.
            return new List<IDName>();
        }

        /// <summary>
        /// The callback for GetMatchedEntities. The dictionary indexer throws KeyNotFoundException
        /// for a field ID that has no entry.
        /// </summary>
        private static IQueryable<vScheduleList> Filter(FieldID fieldID, ValueDataFormat value,
            IQueryable<vScheduleList> schedulers, CompareOp code)
        {
            return _fieldIDs[fieldID].Filter(value, schedulers);
        }

        private abstract class ScheduleMatchingTextSqlBuilder : ScheduleMatchingSqlBuilder
        {
            protected abstract ScheduleFieldID FieldID { get; }

            protected sealed override FieldID FieldIDWithMatchingDataType
            {
                get
                {
                    // Reads the field ID from the concrete subclass and marks it for text matching
                    // before the base class receives it.
                    var fieldID = FieldID;
                    fieldID.EntityMatchingDataType = HL7DataType.Text;

                    return fieldID;
                }
            }
        }

        private abstract class ScheduleMatchingDateSqlBuilder : ScheduleMatchingSqlBuilder
        {
            protected abstract ScheduleFieldID FieldID { get; }

            protected sealed override FieldID FieldIDWithMatchingDataType
            {
                get
                {
                    // Same as the text variant, except that the field ID is marked for date
                    // matching.
                    var fieldID = FieldID;
                    fieldID.EntityMatchingDataType = HL7DataType.Date;

                    return fieldID;
                }
            }
        }

        private class HL7UniqueID : ScheduleMatchingTextSqlBuilder
        {
            protected override ScheduleFieldID FieldID { get { return ScheduleFieldID.HL7UniqueID; } }

            protected override IQueryable<vScheduleList> Filter(ValueDataFormat value,
                IQueryable<vScheduleList> schedulers)
            {
                // An exact match of the column against the message value converted with ToString.
                // Here, and in the sibling builders, no trimming or case folding is done in this
                // code.
                return schedulers.Where(x => x.HL7UniqueID == value.Value.ToString());
            }
        }

        private class Subject : ScheduleMatchingTextSqlBuilder
        {
            protected override ScheduleFieldID FieldID { get { return ScheduleFieldID.Subject; } }

            protected override IQueryable<vScheduleList> Filter(ValueDataFormat value,
                IQueryable<vScheduleList> schedulers)
            {
                return schedulers.Where(x => x.Subject == value.Value.ToString());
            }
        }

        private class Description : ScheduleMatchingTextSqlBuilder
        {
            protected override ScheduleFieldID FieldID { get { return ScheduleFieldID.Description; } }

            protected override IQueryable<vScheduleList> Filter(ValueDataFormat value,
                IQueryable<vScheduleList> schedulers)
            {
                return schedulers.Where(x => x.Description == value.Value.ToString());
            }
        }

        private class Location : ScheduleMatchingTextSqlBuilder
        {
            /// <summary>
            /// The value comes from ScheduleOtherFieldID, not ScheduleFieldID, but it is still
            /// returned through the ScheduleFieldID-typed property.
            /// </summary>
            protected override ScheduleFieldID FieldID { get { return ScheduleOtherFieldID.Location; } }

            protected override IQueryable<vScheduleList> Filter(ValueDataFormat value,
                IQueryable<vScheduleList> schedulers)
            {
                return schedulers.Where(x => x.Location == value.Value.ToString());
            }
        }

        /// <summary>
        /// Each concrete builder narrows the query it receives by one condition. Because the result
        /// stays an IQueryable, the condition becomes part of the query and is not run over rows in
        /// memory.
        /// </summary>
        protected abstract IQueryable<vScheduleList> Filter(ValueDataFormat value, IQueryable<vScheduleList> schedulers);
    }
}
