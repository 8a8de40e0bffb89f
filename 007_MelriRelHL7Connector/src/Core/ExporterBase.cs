/*
 * Builds one HL7 message from a connection's configured segment tree and a group of entities
 * loaded by ID, and can write it to an .hl7 file in the connection's output directory. Derived
 * classes supply the patient and entity loading. The base class builds the MSH header from the MSH
 * mappings and appends system segments and recursively expanded groups in SortOrder. It then runs
 * fixed passes in order: MSH ID generators, MSH conditional expressions, per-field and per-segment
 * conditional expressions, and last the segment ID generators. Each field value is written through
 * the export command obtained for its mapping, with the first ID's patient as patient context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HL7Lib;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldCommands;
using MelriRel.DataAccess.HL7;
using MelriRel.DataAccess.PatientNotes;
using MelriRel.HL7Connector.ConditionalExpression;
using WinApp;
using WinApp.DataAccess.Interfaces;
using WinApp.DataHelpers;
using WinApp.Objects;
using HL7Connection = MelriRel.DataAccess.Entities.HL7Connection;
using Field = HL7Lib.Base.Field;
using HL7Message = HL7Lib.Base.HL7Message;
using Patient = MelriRel.DataAccess.Entities.Patient;
using Segment = HL7Lib.Base.Segment;
using SegmentCollection = HL7Lib.Base.SegmentCollection;

namespace MelriRel.HL7Connector.Core
{
    /// <summary>
    /// Base exporter for one entity type. An instance is bound at construction to one patient and
    /// one entity group, so all exports from it describe that same data.
    /// </summary>
    public abstract class ExporterBase<TEntity> : IExporter
        where TEntity : class, IEntity
    {
        protected readonly DataAccess.IDataContextWrapper _dc;
        /// <summary>
        /// Loaded from the first ID only, and passed as patient context to every export command and
        /// conditional expression, even when the group holds several entities.
        /// </summary>
        private readonly Patient _patient;
        /// <summary>
        /// Entities for every ID in the group. Index 0 feeds top-level system segments and MSH
        /// expressions; the whole collection drives group expansion.
        /// </summary>
        private readonly GroupEntityCollection<TEntity> _entities;
        /// <summary>
        /// Optional; every use goes through a null-conditional call, so a null logger just drops
        /// the messages.
        /// </summary>
        private readonly BussinessManager.HL7.IHL7JobLogger _logger;

        public abstract HL7EntityTypes HL7EntityType { get; }
        public abstract string MessageType { get; }

        public abstract void AfterCreatingFile();

        protected abstract Patient GetPatient(DataAccess.IDataContextWrapper dc, int entityID);

        protected abstract GroupEntityCollection<TEntity> GetEntities(DataAccess.IDataContextWrapper dc, GroupEntityIDCollection entityIDCollection);

        public GroupEntityIDCollection EntityIDCollection { get; }

        /// <summary>
        /// Rejects a null or empty ID collection before any loading. The abstract GetPatient and
        /// GetEntities are called from this base constructor, so overrides run before the derived
        /// constructor body and must not rely on fields that body sets.
        /// </summary>
        protected ExporterBase(DataAccess.IDataContextWrapper dc, GroupEntityIDCollection ids, BussinessManager.HL7.IHL7JobLogger logger)
        {
            Guard.ArgumentNotNull(ids, nameof(ids));
            if (ids.Count == 0)
            {
                throw new ArgumentException(nameof(ids));
            }

            _dc = dc;
            _logger = logger;
            EntityIDCollection = ids;
            _patient = GetPatient(dc, ids[0]);
            _entities = GetEntities(dc, ids);
        }

        /// <summary>
        /// Wraps a single ID in a new group whose group ID is a fresh GUID.
        /// EntityIDCollection.Count is then 1, so conditional expressions always receive
        /// _entities[0].
        /// </summary>
        protected ExporterBase(DataAccess.IDataContextWrapper dc, int entityID, BussinessManager.HL7.IHL7JobLogger logger)
            : this(dc, new GroupEntityIDCollection(Guid.NewGuid(), entityID), logger)
        { }

        /// <summary>
        /// Returns the rendered message text. The list is empty when the connection is null or its
        /// destination is not File, and otherwise holds one message.
        /// </summary>
        public IList<string> CreateMessages(HL7Connection connection)
        {
            return ExportCore(connection).Select(x => x.Message).ToList();
        }

        /// <summary>
        /// Writes each built message to a new file and returns the files in creation order. Nothing
        /// is written when ExportCore returns no results.
        /// </summary>
        public IList<System.IO.FileInfo> CreateFiles(HL7Connection connection)
        {
            IList<System.IO.FileInfo> fileInfos = new List<System.IO.FileInfo>();
            foreach (HL7ExportResult hl7Result in ExportCore(connection))
            {
                // Creates the output directory first so the write below does not fail when the
                // directory does not exist yet.
                IOHelper.CreateDirectory(hl7Result.HL7Connection.OutputDirectory);

                // The "N" format gives 32 hex digits without hyphens, so each export gets a new
                // name and no earlier file is overwritten.
                string fileName = System.IO.Path.Combine(hl7Result.HL7Connection.OutputDirectory, Guid.NewGuid().ToString("N") + ".hl7");
                System.IO.File.WriteAllText(fileName, hl7Result.Message);

                fileInfos.Add(new System.IO.FileInfo(fileName));
                _logger?.Log(fileName + " was generated.", connection?.Name);
            }

            return fileInfos;
        }

        private IList<HL7ExportResult> ExportCore(HL7Connection connection)
        {
            // Only file-destination connections are exported. Other destinations yield an empty
            // list rather than an error.
            if (connection == null || connection.Destination_X != HL7Destination.File)
                return new List<HL7ExportResult>();

            List<HL7ExportResult> messages = new List<HL7ExportResult>();
            // The cache is built once per export and shared by the MSH, field and segment
            // expression passes.
            HL7GlobalCache cache = HL7GlobalCache.Create(_dc);
            // Segments are sorted here by SortOrder, so every later pass that walks this list in
            // list order also walks it in SortOrder.
            var message = ExportCore(connection, connection.Segments.OrderBy(x => x.SortOrder).ToList(), _entities, cache).GetMessage();
            messages.Add(new HL7ExportResult(connection, message));
            return messages;
        }

        /// <summary>
        /// Message assembly. Segments are appended in traversal order, then the post-passes run
        /// over the finished message. The ID generators for segments run last, after all
        /// conditional expressions have been evaluated.
        /// </summary>
        private HL7Message ExportCore(HL7Connection connection, IList<HL7ConnectionSegment> hl7ConnectionSegments, GroupEntityCollection<TEntity> entities, HL7GlobalCache cache)
        {
            var message = CreateMSH(connection);

            SegmentCollection segments = new SegmentCollection();
            // Only root segments (no parent) are walked here. Children are reached through
            // ExportGroup.
            for (int i = 0; i < hl7ConnectionSegments.Where(x => x.ParentSegmentID == null).ToList().Count; i++)
            {
                HL7ConnectionSegment connectionSegment = hl7ConnectionSegments.Where(x => x.ParentSegmentID == null).ToList()[i];
                switch (connectionSegment.SegmentType_X)
                {
                    case HL7Lib.HL7SegmentType.System:
                        // A top-level system segment is always filled from the first entity,
                        // whatever the size of the group.
                        SegmentCollection ret = ExportSegment(message, connectionSegment, entities[0]);
                        segments.AddRange(ret);
                        break;
                    case HL7Lib.HL7SegmentType.Group:
                        // A group appends its own segments directly to the message and sets their
                        // group IDs itself, so it adds nothing to the local collection.
                        ExportGroup(message, connection, connectionSegment, entities);
                        break;
                }
            }

            // Applies a group ID to the top-level system segments collected above, in one call for
            // all of them.
            segments.IncrementGroupID(message);

            // MSH ID generators run before the conditional expressions, so expressions can see the
            // generated MSH values.
            ProcessMSHIDGeneratorDataType(message, connection.MSHMappings.OrderBy(x => x.SortOrder).ToList());
            EvalMSHConditionalExpression(message, connection, cache);
            EvalSegmentSequenceMappingConditionalExpression(message, hl7ConnectionSegments, cache);
            EvalSegmentConditionalExpression(message, hl7ConnectionSegments, cache);

            ProcessIDGeneratorDataType(message, hl7ConnectionSegments);

            return message;
        }

        /// <summary>
        /// Expands a group once per entity. Example: for a group with children OBR and OBX and
        /// entities A and B, the message gets OBR(A), OBX(A), OBR(B), OBX(B), because segments are
        /// appended in visit order.
        /// </summary>
        private void ExportGroup(HL7Message message, HL7Connection connection, HL7ConnectionSegment parentSegment, GroupEntityCollection<TEntity> entities)
        {
            // Children are taken from the full connection segment list, not from the list passed
            // to ExportCore, and are ordered by SortOrder.
            IList<HL7ConnectionSegment> connectionSegments = connection.Segments.Where(x => x.ParentSegmentID == parentSegment.ID).OrderBy(x => x.SortOrder).ToList();

            foreach (var entity in entities)
            {
                SegmentCollection segments = new SegmentCollection();
                foreach (HL7ConnectionSegment hl7ConnectionSegment in connectionSegments)
                {
                    if (hl7ConnectionSegment.SegmentType_X == HL7Lib.HL7SegmentType.System)
                    {
                        SegmentCollection temps = ExportSegment(message, hl7ConnectionSegment, entity);
                        segments.AddRange(temps);
                    }
                    else
                    {
                        // Recursive, for this entity only
                        ExportGroup(message, connection, hl7ConnectionSegment, new GroupEntityCollection<TEntity>(entities.GroupID) { entity });
                    }
                }

                // Called once per entity with only that entity's system segments, so the group ID
                // calls and the later per-GroupID ID generation follow entity boundaries. Segments
                // added by nested groups get their own call inside the recursion.
                segments.IncrementGroupID(message);
            }
        }

        /// <summary>
        /// Chooses the repeating or single path from the segment configuration. Either way the
        /// segments are already appended to the message when this returns.
        /// </summary>
        private SegmentCollection ExportSegment(HL7Message message, HL7ConnectionSegment hl7ConnectionSegment, TEntity entity)
        {
            if (hl7ConnectionSegment.IsRepeating)
            {
                return WriteRepeatedSegment(entity, hl7ConnectionSegment, message);
            }

            return WriteSingleSegment(entity, message, hl7ConnectionSegment);
        }

        /// <summary>
        /// Starts from a fixed MSH skeleton using the standard HL7 separators, fills it from the
        /// MSH mappings in SortOrder, and then applies any custom separators those mappings define.
        /// </summary>
        protected HL7Message CreateMSH(HL7Connection connection)
        {
            IList<HL7ConnectionMSHMapping> mshMappings = connection.MSHMappings.OrderBy(x => x.SortOrder).ToList();

            // The skeleton provides empty fields and components, so that the component lookups in
            // SetMSHFieldValue and the MSH-3-1 lookup below find positions to write into.
            HL7Message message = new HL7Message("MSH|^~\\&|||||||^||||||||||^^^^^||");
            Segment mshSegment = message.GetSegments("MSH")[0];
            foreach (var mshMapping in mshMappings)
            {
                // Each mapping is looked up again by its own Sequence. With duplicate Sequence
                // values the first mapping in SortOrder is written once for each duplicate.
                SetMSHFieldValue(mshSegment, mshMappings, "MSH-" + mshMapping.Sequence);
            }

            // MSH-3-1 is filled with a fixed product label and the assembly version only when no
            // mapping left it blank-free.
            HL7Lib.Base.Component component = message.GetByID("MSH-3-1")[0];
            if (StringHelper.IsBlank(component.Value))
            {
                component.Value = "BelneTor " + GetType().Assembly.GetName().Version;
            }

            HL7ConnectionMSHMapping mshMapping1 = mshMappings.FirstOrDefault(x => x.FieldIndex == 1);
            // A trimmed value of exactly one character in field 1 replaces the field separator.
            // Any other length keeps the default.
            if (mshMapping1 != null && !StringHelper.IsBlank(mshMapping1.Value) && mshMapping1.Value.Trim().Length == 1)
            {
                message.FieldSeparator = mshMapping1.Value.Trim()[0].ToString();
            }

            HL7ConnectionMSHMapping mshMapping2 = mshMappings.FirstOrDefault(x => x.FieldIndex == 2);
            // A trimmed value of exactly four characters in field 2 is read as the encoding
            // characters. Example: "^~\&" sets component, repetition, escape and subcomponent
            // separators. This runs after the field separator step because EncodingCharacters
            // takes the current FieldSeparator as its first character.
            if (mshMapping2 != null && !StringHelper.IsBlank(mshMapping2.Value) && mshMapping2.Value.Trim().Length == 4)
            {
                var separator = new EncodingCharacters(message.FieldSeparator[0], mshMapping2.Value.Trim());
                message.ComponentSeperator = separator.ComponentSeparator.ToString();
                message.EscapeCharacter = separator.EscapeCharacter.ToString();
                message.RepeatFieldSeperator = separator.RepetitionSeparator.ToString();
                message.SubComponentSeperator = separator.SubcomponentSeparator.ToString();
            }

            return message;
        }

        /// <summary>
        /// Writes one MSH component. Example: "MSH-3.1" becomes the lookup key "3-1". If no
        /// mapping, command or component is found, nothing is written and no error is raised.
        /// </summary>
        private void SetMSHFieldValue(Segment segment, IList<HL7ConnectionMSHMapping> mshMappings, string sequence)
        {
            // MSH-[N].[M]
            string mshSequnce = sequence.ToUpper().Replace("MSH-", string.Empty).Replace(".", "-");
            if (mshMappings.Any(x => x.Sequence == mshSequnce))
            {
                HL7ConnectionMSHMapping mshMapping = mshMappings.First(x => x.Sequence == mshSequnce);

                FixedFieldCommandBase command = HL7FieldCommandHelper.GetExportCommand(mshMapping, _dc);
                if (command != null)
                {
                    HL7Lib.Base.ComponentID seq = new HL7Lib.Base.ComponentID(sequence);
                    HL7Lib.Base.Component component = segment.GetByID(seq.GetIDWithoutSegmentRepeatingIndex("MSH"));
                    if (component != null)
                    {
                        (command as IHL7ExportPropertyCommand)?.WriteComponent(_patient, _patient, mshMapping, component);
                    }
                }
            }
        }

        /// <summary>
        /// Appends one segment and fills it mapping by mapping in SortOrder. The segment index is
        /// always 0, so internal field groups resolve their first entity.
        /// </summary>
        private SegmentCollection WriteSingleSegment(IEntity entity, HL7Message message, HL7ConnectionSegment hl7ConnectionSegment)
        {
            Segment segment = message.AppendSegment(hl7ConnectionSegment.Code);

            foreach (HL7SegmentSequenceMapping sequenceMapping in hl7ConnectionSegment.SequenceMappings.OrderBy(x => x.SortOrder).ToList())
            {
                // Returns every field at the mapping's index, including repetitions that an
                // earlier mapping for the same index may have added.
                var fields = segment.GetFields(sequenceMapping.ComponentID.FieldIndex);
                if (sequenceMapping.IsUserDefinedRepeatingField)
                {
                    // A user-defined repeating field gets one extra empty repetition, cloned from
                    // the first field, before writing. The loop below then writes the mapping into
                    // both the existing fields and the new one.
                    Field repeatedField = segment.Fields.CloneEmptyRepeatedField(fields[0], HL7Lib.Base.RepeatStyle.Empty);
                    fields.Add(repeatedField);
                }

                foreach (Field field in fields)
                {
                    WriteField(entity, sequenceMapping, field, 0);
                }
            }

            return new SegmentCollection(segment);
        }

        /// <summary>
        /// Appends N segments of the same code, where N comes from GetRepeatedSegmentCount and is
        /// at least 1. Mappings are applied here in Sequence order rather than SortOrder.
        /// </summary>
        private SegmentCollection WriteRepeatedSegment(IEntity entity, HL7ConnectionSegment hl7ConnectionSegment, HL7Message message)
        {
            int hl7SegmentCount = GetRepeatedSegmentCount(entity, hl7ConnectionSegment);
            var segments = new List<HL7Lib.Base.Segment>();
            for (; hl7SegmentCount > 0; hl7SegmentCount--)
            {
                HL7Lib.Base.Segment seg = message.AppendSegment(hl7ConnectionSegment.Code);
                // A null returned from AppendSegment is dropped, so later indexes count only the
                // segments that were actually created.
                if (seg != null) segments.Add(seg);
            }

            // Export Fields
            foreach (var sequenceMapping in hl7ConnectionSegment.SequenceMappings.OrderBy(x => x.Sequence).ToList())
            {
                for (int i = 0; i < segments.Count; i++)
                {
                    if (sequenceMapping.IsRepeatingSegmentField)
                    {
                        // The entity list is fetched again for every segment. Segment i takes
                        // list[i]. When the list is shorter, the entity is null. Example: 3
                        // segments and 2 entities gives the third segment a null entity.
                        var list = sequenceMapping.InternalFieldGroup.GetRepeatingSegmentEntities(_dc, entity);
                        var currentEntity = i < list.Count ? list[i] : null;
                        foreach (Field field in segments[i].GetFields(sequenceMapping.ComponentID.FieldIndex))
                        {
                            WriteFieldInRepeatingSegment(currentEntity, sequenceMapping, field);
                        }
                    }
                    else
                    {
                        foreach (Field field in segments[i].GetFields(sequenceMapping.ComponentID.FieldIndex))
                        {
                            // Non-repeating fields pass the segment index, so WriteField can let
                            // the internal field group pick the entity at that position.
                            WriteField(entity, sequenceMapping, field, i);
                        }
                    }
                }
            }

            return new SegmentCollection(segments);
        }

        /// <summary>
        /// In a repeating segment only mappings that have an internal field are written. Others
        /// leave the field as appended.
        /// </summary>
        private void WriteFieldInRepeatingSegment(IEntity entity, HL7SegmentSequenceMapping sequenceMapping, Field field)
        {
            if (sequenceMapping.ExistsInternalField)
            {
                if (sequenceMapping.IsBelneTorDefinedRepeatedField)
                {
                    WriteSystemDefinedRepeatedField(sequenceMapping, field);
                }
                else
                {
                    WriteFieldCore(sequenceMapping, entity, field);
                }
            }
        }

        /// <summary>
        /// Expands one field into one repetition per entity from the field group's repeating-field
        /// lookup. The lookup is made against the patient, not the segment's entity.
        /// </summary>
        private void WriteSystemDefinedRepeatedField(HL7SegmentSequenceMapping sequenceMapping, Field field)
        {
            IList<Field> repeatedFields = field.Segment.Fields.Where(x => x.Index == field.Index).ToList();
            // Get Entities
            var entities = sequenceMapping.InternalFieldGroup.GetRepeatingFieldEntities(_dc, _patient);
            // Only missing repetitions are added. Example: 3 entities and 1 existing repetition
            // adds 2 clones. When there are more repetitions than entities the count is negative,
            // the loop does not run, and the extra repetitions stay as they were.
            int missingCount = entities.Count - repeatedFields.Count;
            for (int i = 0; i < missingCount; i++)
            {
                Field repeatedField = field.Segment.Fields.CloneEmptyRepeatedField(field, HL7Lib.Base.RepeatStyle.Clone);
                repeatedFields.Add(repeatedField);
            }

            // Export Fields
            for (int i = 0; i < repeatedFields.Count; i++)
            {
                if (i < entities.Count)
                {
                    IEntity entity = entities[i];
                    WriteFieldCore(sequenceMapping, entity, repeatedFields[i]);
                }
            }
        }

        /// <summary>
        /// Resolves which entity supplies a field. Without an internal field the given entity is
        /// used directly. Otherwise the field group chooses the entity by segment index, and a
        /// missing group or a null entity leaves the field unwritten.
        /// </summary>
        private void WriteField(IEntity entity, HL7SegmentSequenceMapping sequenceMapping, Field field, int segmentIndex)
        {
            if (!sequenceMapping.ExistsInternalField)
            {
                WriteFieldCore(sequenceMapping, entity, field);
                return;
            }

            if (sequenceMapping.IsBelneTorDefinedRepeatedField)
            {
                WriteSystemDefinedRepeatedField(sequenceMapping, field);
                return;
            }

            if (sequenceMapping.InternalFieldGroup == null)
            {
                return;
            }

            IIDEntity currentEntity = sequenceMapping.InternalFieldGroup.GetEntity(_dc, _patient, entity, segmentIndex);
            if (currentEntity == null)
            {
                return;
            }

            WriteFieldCore(sequenceMapping, currentEntity, field);
        }

        /// <summary>
        /// Shared write step for every pass. The entity may be null, as in the ID generator passes,
        /// and the export command decides how to handle that. A missing component or a command that
        /// does not implement the export interface means no write.
        /// </summary>
        private void WriteFieldCore(ISequenceMapping sequenceMapping, IIDEntity currentEntity, Field field)
        {
            HL7Lib.Base.Component component = sequenceMapping.GetComponent(field);
            if (component != null)
            {
                (HL7FieldCommandHelper.GetExportCommand(sequenceMapping, _dc) as IHL7ExportPropertyCommand)?.WriteComponent(_patient, currentEntity, sequenceMapping, component);
            }
        }

        /// <summary>
        /// Only UUID and repeating-segment auto-increment mappings are handled. The generator is
        /// stored on the mapping first, because WriteFieldCore receives the mapping and not the
        /// generator.
        /// </summary>
        private void ProcessMSHIDGeneratorDataType(HL7Message message, IList<HL7ConnectionMSHMapping> mshMappings)
        {
            // Process MSH IDGenerator Data Type
            foreach (HL7ConnectionMSHMapping mapping in mshMappings.Where(x => x.DataTypeID == HL7DataType.RepeatingSegmentAutoIncrement.ID || x.DataTypeID == HL7DataType.UUID.ID).ToList())
            {
                HL7IDGenerator gen = HL7IDGenerator.CreateHL7IDGenerator((HL7DataType)mapping.DataTypeID, mapping.Rule);
                // A null generator for a mapping's data type and rule skips that mapping, leaving
                // whatever the first pass wrote.
                if (gen != null)
                {
                    mapping.HL7IDGenerator = gen;

                    foreach (Segment seg in message.GetSegments("MSH"))
                    {
                        foreach (Field field in seg.Fields.Where(x => mapping.FieldIndexEquals(x)).ToList())
                        {
                            WriteFieldCore(mapping, null, field);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks every connection segment in SortOrder, children included, because the list holds
        /// the whole tree.
        /// </summary>
        private void ProcessIDGeneratorDataType(HL7Message message, IList<HL7ConnectionSegment> hl7ConnectionSegments)
        {
            // Process IDGenerator Data Type
            foreach (HL7ConnectionSegment hl7Segment in hl7ConnectionSegments.OrderBy(x => x.SortOrder))
            {
                ProcessIDGeneratorDataTypeCore(message, hl7Segment);
            }
        }

        private void ProcessIDGeneratorDataTypeCore(HL7Message message, HL7ConnectionSegment hl7Segment)
        {
            // Process IDGenerator Data Type
            foreach (HL7SegmentSequenceMapping sequenceMapping in hl7Segment.SequenceMappings.Where(x => x.DataTypeID == HL7DataType.RepeatingSegmentAutoIncrement.ID || x.DataTypeID == HL7DataType.UUID.ID).ToList())
            {
                // Finds every segment in the message with the mapping's segment code, wherever it
                // sits in the tree.
                var segments = message.GetSegments(sequenceMapping.Segment.Code);
                foreach (var groupID in segments.Select(x => x.GroupID).Distinct().ToList())
                {
                    // A fresh generator is created for each distinct GroupID. Each entity's
                    // segments are therefore numbered or identified by their own generator, not
                    // one that runs across the whole message.
                    HL7IDGenerator gen = HL7IDGenerator.CreateHL7IDGenerator((HL7DataType)sequenceMapping.DataTypeID, sequenceMapping.Rule);
                    if (gen != null)
                    {
                        sequenceMapping.HL7IDGenerator = gen;
                        foreach (Segment seg in segments.Where(x => x.GroupID == groupID))
                        {
                            // Generators that ask for it skip segments whose values are all empty,
                            // so those segments get no generated value.
                            if (gen.IgnoreIfSegmentValuesAreEmtpy && seg.AreValuesEmpty())
                            {
                                continue;
                            }

                            foreach (Field field in seg.GetFields(sequenceMapping.ComponentID.FieldIndex))
                            {
                                WriteFieldCore(sequenceMapping, null, field);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates MSH mapping expressions against the first MSH segment and the first entity. A
        /// mapping takes part only if it has a SetComponent and a non-blank expression.
        /// </summary>
        private void EvalMSHConditionalExpression(HL7Message message, HL7Connection connection, HL7GlobalCache cache)
        {
            var connectionSegments = connection.Segments.ToList();
            // Built once from the cached system segments and shared by every MSH expression.
            MessageTraverse wrapper = new MessageTraverse(message, cache.SystemSegments, connectionSegments);

            foreach (HL7ConnectionMSHMapping mshMapping in connection.MSHMappings.OrderBy(x => x.SortOrder).ToList())
            {
                if (mshMapping.SetComponent != null && !StringHelper.IsBlank(mshMapping.ConditionalExpression))
                {
                    HL7ConditionalExpressionEvaluator evaluator = new HL7ConditionalExpressionEvaluator(
                       new DcPatient(_dc, _patient),
                       _entities[0],
                       mshMapping.ConditionalExpression, message.Segments.First(x => x.Name == "MSH"),
                       mshMapping.Sequence, null, wrapper, cache);

                    // An expression with parse errors is logged with its MSH sequence and is never
                    // run. The remaining mappings still run.
                    if (evaluator.GetErrors().Count == 0)
                    {
                        evaluator.Eval();
                    }
                    else
                    {
                        _logger?.Log("MSH-" + mshMapping.Sequence + " has bad logic:" + mshMapping.ConditionalExpression, connection.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Visits root segments and then their direct children, both in SortOrder. Segments deeper
        /// than one level below a root are not visited by this pass.
        /// </summary>
        private void EvalSegmentSequenceMappingConditionalExpression(HL7Message message, IList<HL7ConnectionSegment> hl7ConnectionSegments, HL7GlobalCache cache)
        {
            foreach (HL7ConnectionSegment item in hl7ConnectionSegments.Where(x => x.ParentSegmentID == null).OrderBy(x => x.SortOrder))
            {
                EvalSegmentSequenceMappingConditionalExpressionCore(message, item, cache);
                foreach (HL7ConnectionSegment child in hl7ConnectionSegments.Where(x => x.ParentSegmentID == item.ID).OrderBy(x => x.SortOrder))
                {
                    EvalSegmentSequenceMappingConditionalExpressionCore(message, child, cache);
                }
            }
        }

        /// <summary>
        /// Runs each field mapping's expression once for every exported component it produced.
        /// Cross references from all mappings of the segment are passed to each evaluation.
        /// </summary>
        private void EvalSegmentSequenceMappingConditionalExpressionCore(HL7Message message, HL7ConnectionSegment hl7Segment, HL7GlobalCache cache)
        {
            var sequenceMappings = hl7Segment.SequenceMappings.OrderBy(x => x.SortOrder).ToList();
            var crosses = sequenceMappings.SelectMany(x => x.CrossReferences).ToList();
            var systemSegments = _dc.HL7SystemSegments.ToList();
            var connectionSegments = hl7Segment.Connection.Segments.ToList();
            MessageTraverse wrapper = new MessageTraverse(message, systemSegments, connectionSegments);
            // Mappings are evaluated in SortOrder, so a later expression sees the changes made by
            // an earlier one.
            foreach (HL7SegmentSequenceMapping sequenceMapping in sequenceMappings)
            {
                // Not Exists(Empty Segment)
                if (sequenceMapping.ComponentEntities.Count == 0)
                {
                    continue;
                }

                if (StringHelper.IsBlank(sequenceMapping.ConditionalExpression))
                {
                    continue;
                }

                foreach (ComponentEntity componentEntity in sequenceMapping.ComponentEntities)
                {
                    // A component that is no longer attached to a segment cannot supply the
                    // segment context the evaluator needs, so it is skipped.
                    if (componentEntity.Component?.Field?.Segment == null)
                    {
                        continue;
                    }

                    HL7SequenceMappingWrap mapping = HL7SequenceMappingWrap.Create(sequenceMapping, crosses);
                    // With a single ID the first entity is always used. With a group, each
                    // component is evaluated against the entity that produced it.
                    HL7ConditionalExpressionEvaluator evaluator = new HL7ConditionalExpressionEvaluator(new DcPatient(_dc, _patient), EntityIDCollection.Count == 1 ? _entities[0] : componentEntity.Entity,
                        sequenceMapping.ConditionalExpression, componentEntity.Component.Field.Segment,
                        sequenceMapping.Sequence, mapping, wrapper, cache);

                    if (evaluator.GetErrors().Count == 0)
                    {
                        evaluator.Eval();
                    }
                    else
                    {
                        _logger?.Log("hl7ConnectionSegment.Code-" + hl7Segment.Code
                                                                  + " Sequence- " + sequenceMapping.Sequence
                                                                  + " has bad logic:" + sequenceMapping.ConditionalExpression,
                            hl7Segment.Connection.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Runs segment-level expressions for root segments in list order, which ExportCore already
        /// sorted by SortOrder, and then for each root's direct children in SortOrder.
        /// </summary>
        private void EvalSegmentConditionalExpression(HL7Message message, IList<HL7ConnectionSegment> hl7ConnectionSegments, HL7GlobalCache cache)
        {
            Action<HL7ConnectionSegment> ac = delegate (HL7ConnectionSegment segment)
            {
                EvalSegmentConditionalExpressionCore(message, segment, cache);
            };

            foreach (HL7ConnectionSegment item in hl7ConnectionSegments.Where(x => x.ParentSegmentID == null).ToList())
            {
                ac(item);
                foreach (HL7ConnectionSegment child in hl7ConnectionSegments.Where(x => x.ParentSegmentID == item.ID).OrderBy(x => x.SortOrder).ToList())
                {
                    ac(child);
                }
            }
        }

        /// <summary>
        /// A segment's expression is evaluated once for each component entity of its first mapping
        /// that has at least one non-null entity. If no such mapping exists, the expression is not
        /// run.
        /// </summary>
        private void EvalSegmentConditionalExpressionCore(HL7Message message, HL7ConnectionSegment segment, HL7GlobalCache cache)
        {
            if (StringHelper.IsBlank(segment.ConditionalExpression))
            {
                return;
            }

            HL7SegmentSequenceMapping sequenceMapping = segment.SequenceMappings.FirstOrDefault(x => x.ComponentEntities.Count > 0 && x.ComponentEntities.Any(xx => xx.Entity != null));
            if (sequenceMapping == null || sequenceMapping.ComponentEntities.Count == 0)
            {
                return;
            }

            var systemSegments = _dc.HL7SystemSegments.ToList();
            var connectionSegments = segment.Connection.Segments.ToList();
            MessageTraverse wrapper = new MessageTraverse(message, systemSegments, connectionSegments);
            foreach (var componentEntity in sequenceMapping.ComponentEntities)
            {
                if (componentEntity.Component?.Field?.Segment == null)
                {
                    continue;
                }

                // Only the chosen mapping's cross references are passed. The per-ID entity choice
                // matches the field-mapping pass.
                HL7ConditionalExpressionEvaluator evaluator = new HL7ConditionalExpressionEvaluator(new DcPatient(_dc, _patient), EntityIDCollection.Count == 1 ? _entities[0] : componentEntity.Entity, segment.ConditionalExpression, componentEntity.Component.Field.Segment, sequenceMapping.Sequence, HL7SequenceMappingWrap.Create(sequenceMapping, sequenceMapping.CrossReferences.ToList()), wrapper, cache);
                if (evaluator.GetErrors().Count == 0)
                {
                    evaluator.Eval();
                }
                else
                {
                    _logger?.Log("hl7ConnectionSegment.Code-" + segment.Code + " has bad logic:" + segment.ConditionalExpression, segment.Connection.Name);
                }
            }
        }

        /// <summary>
        /// Number of repeated segments to append: the largest repeating-entity count over the
        /// mappings that have an internal field, and never less than 1. Example: counts of 2 and 4
        /// give 4; with no internal fields the result is 1.
        /// </summary>
        private int GetRepeatedSegmentCount(IEntity entity, HL7ConnectionSegment hl7ConnectionSegment)
        {
            int count = 1;
            foreach (HL7SegmentSequenceMapping sequenceMapping in hl7ConnectionSegment.SequenceMappings)
            {
                if (sequenceMapping.ExistsInternalField)
                {
                    IList<IEntity> entities = sequenceMapping.InternalFieldGroup.GetRepeatingSegmentEntities(_dc, entity);
                    count = Math.Max(count, entities.Count);
                }
            }

            return count;
        }
    }
}
