/*
 * Copies HL7 connections read from XML into new entities and stores them, while export and plain
 * import are handed to ImportAndExportHelper. SaveOrUpdate maps each source connection onto a
 * fresh HL7Connection and then rebuilds its entity matchings, MSH mappings, segments (with their
 * sequence mappings and cross references) and text lab conditions, linking each copy to the new
 * parent. Every copy's validation errors go into one model state per connection, so an invalid
 * child keeps the whole connection from being queued for insert. All errors are merged and
 * reported after a single SubmitChanges call.
 */
using System;
using System.Collections.Generic;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.DataHelpers;
using WinApp.Editors;
using WinApp.UICommon;

namespace MelriRel.HL7Connector.Forms {
	public static class HL7ConnectionXml {
		public static void Export(string fileName, List<HL7Connection> connections, System.Windows.Forms.Form form, bool showMessage)
		{
			ImportAndExportHelper.Export(fileName, connections, form, showMessage);
		}

        public static Tuple<bool, List<HL7Connection>> Import(string fileName, System.Windows.Forms.Form owner, bool showDialog)
        {
            return ImportAndExportHelper.Import<HL7Connection>(fileName, owner, showDialog);
        }
        public static void SaveOrUpdate(IDataContextWrapper dc, List<HL7Connection> connections, System.Windows.Forms.Form owner, bool showDialog = true)
        {
            // A null or empty list returns before any submit or message.
            if (connections == null || connections.Count == 0) { return; }
            var ms = new ModelStateDictionary();
            int importedCount = 0;
            foreach (var connection in connections)
            {
                var newConnection = new HL7Connection();
                connection.Map(newConnection, dc);
                // The ID is reset after mapping so the copy does not keep the identifier read from
                // the XML.
                newConnection.ID = 0;
                // The children's errors are added to this same dictionary by the helpers below, so
                // its IsValid reflects the connection and all its copied children.
                ModelStateDictionary modelState = newConnection.Validate(dc);
                SaveOrUpdateEntityMatching(connection, dc, newConnection, modelState);
                SaveOrUpdateMSHMapping(connection, dc, newConnection, modelState);
                SaveOrUpdateSegment(connection, dc, newConnection, modelState);
                SaveOrUpdateTextLabCondition(connection, dc, newConnection, modelState);
                // Invalid connections are skipped and not counted, but their errors still reach
                // the summary through ms.
                if (modelState.IsValid)
                {
                    dc.InsertOnSubmit(newConnection);
                    importedCount++;
                }
                ms.AddAll(modelState);
            }

            // Runs once after the loop, even when no connection was valid.
            dc.SubmitChanges();
            if (showDialog)
            {
                // The count drives the wording: 1 gives "1 connection was", and 0 or 3 give "0
                // connections were" or "3 connections were". This message is shown whenever
                // showDialog is set, even if nothing was imported.
                Messager.ShowOk(owner, (importedCount == 1 ? "1 connection was " : importedCount + " connections were ") +"imported successfully.");
            }

            // Both operands are bool, so the non-short-circuit & gives the same result as &&.
            if (!ms.IsValid &  showDialog)
            {
                Messager.ShowOk(owner, "Some connections were imported failed, please fix the xml."
                                       + Environment.NewLine + ms.GetErrorMessage(false, false));
            }
        }

        public static void SaveOrUpdate(List<HL7Connection> connections, System.Windows.Forms.Form owner, bool showDialog = true)
        {
            // Convenience overload that supplies its own DataContextWrapper(true) instead of a
            // caller's context.
            SaveOrUpdate(new DataContextWrapper(true), connections, owner, showDialog);
        }
        /// <summary>
        /// Only Value is copied from each condition. The copy is tied to the new connection and
        /// validated.
        /// </summary>
        private static void SaveOrUpdateTextLabCondition(HL7Connection connection, IDataContextWrapper dc, HL7Connection newConnection, ModelStateDictionary modelState)
        {
            if (connection.TextLabConditions == null) { return; }
            foreach (var condition in connection.TextLabConditions)
            {
                var newCondition = new HL7ConnectionTextLabCondition();
                newCondition.Connection = newConnection;
                newCondition.Value = condition.Value;

                modelState.AddAll(newCondition.Validate(dc));
            }
        }
        private static void SaveOrUpdateSegment(HL7Connection connection, IDataContextWrapper dc, HL7Connection newConnection, ModelStateDictionary modelState)
        {
            if (connection.Segments == null) { return; }

            // Keeps each source segment next to its copy. SegmentPair.ProcessParentSegment runs
            // only after the loop, so every segment already has a copy when the pairs are
            // processed.
            var segmentPairs = new List<SegmentPair>();

            foreach (var segment in connection.Segments)
            {
                var newSegment = new HL7ConnectionSegment();
                segment.Map(newSegment, dc);
                newSegment.Connection = newConnection;
                modelState.AddAll(newSegment.Validate(dc));
                segmentPairs.Add(new SegmentPair(segment, newSegment));
                // Sequence mappings are copied under the new segment as soon as it exists, and
                // their errors go into the connection's model state.
                SaveOrUpdateSequnceMapping(dc, segment, newSegment, modelState);
            }
            SegmentPair.ProcessParentSegment(segmentPairs, newConnection.Segments);
        }
        private static void SaveOrUpdateSequnceMapping(IDataContextWrapper dc, HL7ConnectionSegment segment, HL7ConnectionSegment newSegment, ModelStateDictionary modelState)
        {
            if (segment.SequenceMappings == null) { return; }

            foreach (var map in segment.SequenceMappings)
            {
                var newMap = new HL7SegmentSequenceMapping();
                map.Map(newMap, dc);
                newMap.Segment = newSegment;
                modelState.AddAll(newMap.Validate(dc));
                // Cross-reference errors come back as a separate dictionary and are then merged
                // into the shared state.
                var stat = SaveOrUpdateXRef(dc, map, newMap);
                modelState.AddAll(stat);
            }
        }

        private static ModelStateDictionary SaveOrUpdateXRef(IDataContextWrapper dc, HL7SegmentSequenceMapping mapping, HL7SegmentSequenceMapping newMapping)
        {
            // A null list yields an empty dictionary, so the caller's AddAll adds nothing.
            if (mapping.CrossReferences == null) { return new ModelStateDictionary(); }
            var ms = new ModelStateDictionary();
            foreach (var r in mapping.CrossReferences)
            {
                var nr = new HL7SequenceMappingCrossReference();
                r.Map(nr, dc);
                nr.SequenceMapping = newMapping;
                ms.AddAll(nr.Validate(dc));
            }
            return ms;
        }
        private static void SaveOrUpdateMSHMapping(HL7Connection connection, IDataContextWrapper dc, HL7Connection newConnection, ModelStateDictionary modelState)
        {
            if (connection.MSHMappings == null) { return; }
            foreach (var map in connection.MSHMappings)
            {
                var newMap = new HL7ConnectionMSHMapping();
                map.Map(newMap, dc);
                newMap.HL7Connection = newConnection;
                modelState.AddAll(newMap.Validate(dc));
            }
        }

        private static void SaveOrUpdateEntityMatching(HL7Connection connection, IDataContextWrapper dc, HL7Connection newConnection, ModelStateDictionary modelState)
        {
            if (connection.EntityMatchings == null) { return; }
            foreach (var match in connection.EntityMatchings)
            {
                var newMatch = new HL7ConnectionEntityMatching();
                match.Map(newMatch, dc);
                // Fills defaults the XML may omit: a blank operator becomes "==" and a Default
                // function becomes Last. Both are set before validation checks them.
                if (newMatch.Operator.IsBlank()) { newMatch.Operator = "=="; }
                if (newMatch.Function == HL7ConnEntMatchingFunc.Default) { newMatch.Function = HL7ConnEntMatchingFunc.Last; }
                newMatch.Connection = newConnection;

                modelState.AddAll(newMatch.Validate(dc));
            }
        }
    }
}
