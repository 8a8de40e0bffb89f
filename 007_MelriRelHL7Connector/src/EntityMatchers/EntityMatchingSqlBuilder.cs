/*
 * Narrows an entity query step by step, using a connection's matching rules against one HL7
 * message. GetMatchedEntities walks the rules in order and reads each rule's single non-empty
 * message field as a value. It hands that value, the rule's data format and a comparison choice to
 * the caller's filter callback, whose returned query replaces the running one. At the end it logs
 * the applied conditions and returns the composed query together with whether any condition was
 * applied.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.HL7;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.HL7Connector.EntityMatchers {
    public abstract class EntityMatchingSqlBuilder<TEntity> : EntityMatchingBaseSqlBuilder where TEntity : class {
        /// <summary>
        /// A rule's Operator picks Equal when it is blank or "==" after trimming, and NotEqual for
        /// any other text.
        /// </summary>
        protected enum CompareOp {
            Equal,
            NotEqual
        }
        /// <summary>
        /// Supplied by each concrete builder to add one field condition. It must return the
        /// filtered query, because its result becomes the input for the next rule.
        /// </summary>
        protected delegate IQueryable<TEntity> FilterFunc(FieldID fieldID, ValueDataFormat value, IQueryable<TEntity> entities, CompareOp code);

        protected static System.Tuple<IQueryable<TEntity>, bool> GetMatchedEntities(IDataContextWrapper dc, HL7Lib.Base.HL7Message message, HL7Connection connection, IList<HL7ConnectionEntityMatching> entityMatchings,
            HL7GlobalCache cache, IList<FieldID> fielIDs, IHL7JobLogger logger, string enityLogName, FilterFunc filter) {
            var entityMatchingFields = new List<EntityMatchingField>();
            IQueryable<TEntity> entities = dc.GetEntities<TEntity>();
            StringBuilder sb = new StringBuilder();
            bool finding = false;
            foreach (HL7ConnectionEntityMatching entityMatching in entityMatchings) {
                IList<HL7Lib.Base.Field> msgFields = entityMatching.GetNotEmptyFields(message);
                // A rule is skipped unless exactly one of its fields in the message is non-empty.
                // A rule/field pair that is already recorded is skipped as well.
                if (msgFields.Count != 1 || entityMatchingFields.Any(x => x.EntityMatching == entityMatching && x.Field == msgFields[0])) continue; //if the entityMatching appear more than once, just find one matching message
                entityMatchingFields.Add(new EntityMatchingField(entityMatching, msgFields[0]));

                var internalField = (FieldID)entityMatching.InternalFieldID;
                // A rule whose internal field is null or not among the caller's allowed fields is
                // recorded but adds no filter.
                if (internalField == null || !fielIDs.Contains(internalField)) continue;

                object value = entityMatching.GetHL7Value(msgFields[0]);

                // Blank values are skipped rather than ending the loop, so the later rules still
                // apply.
                if (value == null || StringHelper.IsBlank(value.ToString())) {
                    continue;//can not return, some entity may have null fields
                }

                ValueDataFormat valueDataFormat = new ValueDataFormat(dc, value, entityMatching.DataFormat, logger, cache);
                CompareOp compareCode = StringHelper.IsBlank(entityMatching.Operator) || "==".Equals(entityMatching.Operator.Trim()) ? CompareOp.Equal : CompareOp.NotEqual;

                // Each filter call receives the query returned by the previous one, so the
                // conditions accumulate in rule order.
                entities = filter(internalField, valueDataFormat, entities, compareCode);
                finding = true;
                sb.Append("  ");
                // Example: field LastName with operator "!=" and value Smith appends "
                // LastName!=Smith" to the logged summary.
                sb.Append(internalField.FieldName + (compareCode == CompareOp.Equal ? "==" : "!=") + (value == null ? null : value.ToString()));
            }
            if (logger != null) {
                logger.Log("Doing " + enityLogName + " Matching:" + (sb == null ? null : sb.ToString()), connection.Name);
            }
            // Item2 is false when no rule produced a filter; in that case Item1 is the unfiltered
            // entity set.
            return new System.Tuple<IQueryable<TEntity>, bool>(entities, finding);
        }


    }
}
