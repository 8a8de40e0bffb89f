/*
 * Abstract base that imports one HL7 message into entities. Parse requires a connection and builds
 * a MessageTraverse over the connection's segments. It finds the matched patient and may stop
 * early. It then hands control to the subclass Parse, whose result type decides whether the file
 * is archived (and provider users messaged) or moved to error. ParseCore walks the segment tree
 * depth first. For each segment it picks or creates a target entity according to
 * ParsingData.TargetEntityType, writes the mapped fields through field commands, and then runs the
 * mappings' conditional expressions once per node. Events fire before each property write, before
 * a segment (cancellable), after a segment, after a group and after the whole message.
 */
using HL7Lib.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldCommands;
using MelriRel.DataAccess.HL7;
using MelriRel.DataAccess.PatientNotes;
using MelriRel.HL7Connector.ConditionalExpression;
using MelriRel.HL7Connector.EntityMatchers;
using MelriRel.HL7Connector.Logs;
using WinApp;
using WinApp.DataAccess.Interfaces;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.Objects;
using WinApp.UICommon;
 

namespace MelriRel.HL7Connector.Core
{
    public abstract class ParserBase
    {
        public event EventHandler<WritingPropertyEventArgs> WritingProperty;
        public event EventHandler<GroupParseredEventArgs> GroupParsed;
        public event EventHandler<SegmentParsingEventArgs> SegmentParsing;
        public event EventHandler<SegmentParsedEventArgs> SegmentParsed;
        public event EventHandler<MessageParseredEventArgs> MessageParsed;

        protected readonly IHL7File _file;
        protected readonly IDataContextWrapper _dc;
        protected readonly IHL7JobLogger _logger;
        protected readonly HL7Message _message;
        protected readonly HL7Connection _connection;

        /// <summary>
        /// Cached by GetMatchedPatientFinder so the factory is asked only once per parser.
        /// </summary>
        private IMatchedPatientFinder _matchedPatientFinder;

        public HL7Message Message => _message;

        #region Constructors

        protected ParserBase(IDataContextWrapper dc, IHL7File hl7File,
            HL7Connection connection, IHL7JobLogger logger)
        {
            _dc = dc;
            _file = hl7File;
            _message = hl7File.Message;
            _logger = logger;
            _connection = connection;
        }

        #endregion

        #region Parsing Process

        /// <summary>
        /// Any exception moves the temp file to error with the stack trace and returns
        /// ParseResult.Empty, so callers never see the exception.
        /// </summary>
        public ParseResult Parse()
        {
            try
            {
                if (_connection == null)
                {
                    _logger?.LogNoneConnectionDefined(_file);
                    return ParseResult.Empty;
                }

                // IsTextLab lets a subclass choose which connection segments the traversal is
                // built from.
                var traverse = new MessageTraverse(_message, _dc, _connection.GetSegments(IsTextLab));

                var matchedPatientFinder = GetMatchedPatientFinder();
                var matchedPatient = matchedPatientFinder.FindMatchedPatient(_dc, _message, _connection);

                // A subclass that overrides ExitIfNonePatientMatched to false keeps parsing even
                // when no patient matched.
                if (ExitIfNonePatientMatched && !matchedPatient.PatientMatched)
                {
                    _logger?.LogEmptyMatchedPatient(_file.OriginPath, _connection?.Name);
                    _file.MoveTempFileToError(_connection, " No patient is matched.", _logger);
                    return new ParseResult(matchedPatient, traverse, ParseResultType.None);
                }

                _logger?.LogMatchedEntities(matchedPatient, _connection, ExitIfNonePatientMatched);

                var result = new ParseResult(matchedPatient, traverse, ParseResultType.None);
                result = Parse(matchedPatient, traverse);

                if (result.Type == ParseResultType.Complete)
                {
                    // In error reconciliation mode a completed parse neither archives the file nor
                    // messages providers; the result is still returned.
                    if (IsErrorRecon == false)
                    {
                        _file.MoveTempFileToArchive(_connection, _logger);
                        this.SendMessageToProvider(matchedPatient.ProviderIDs);
                    }
                    return result;
                }

                // Every result type other than Complete ends here, so the file goes to error.
                _file.MoveTempFileToError(_connection, "File is imported failed. No entity was parsered.", _logger);

                return result;
            }
            catch (Exception exp)
            {
                _file.MoveTempFileToError(_connection, exp.StackTrace, _logger);
                _logger?.Log(exp.StackTrace, _connection?.Name);
                return ParseResult.Empty;
            }
        }

        protected abstract ParseResult Parse(MatchedPatient matchedPatient, MessageTraverse traverse);

        protected virtual bool ExitIfNonePatientMatched => true;
        protected virtual bool IsErrorRecon => false;
        protected virtual bool IsTextLab => false;

        /// <summary>
        /// Virtual so a subclass can return another finder; the default comes from the IHL7Factory
        /// service and is cached after the first call.
        /// </summary>
        protected virtual IMatchedPatientFinder GetMatchedPatientFinder()
        {
            if (_matchedPatientFinder == null)
                _matchedPatientFinder = L.Get<IHL7Factory>().CreateMatchedPatientFinder(_logger);

            return _matchedPatientFinder;
        }

        /// <summary>
        /// Top-level groups recurse through ParseGroup and plain segments go to ParseSegment; all
        /// of them add to the one entity collection. The result is always flagged successful, and
        /// MessageParsed fires only after every node is done.
        /// </summary>
        protected ParseCoreResult ParseCore(ParsingData parsingData, MessageTraverse traverse)
        {
            var entities = new HL7EntityCollection();

            foreach (var node in traverse.RealChildSegments)
            {
                if (node.IsSegmentGroup)
                {
                    ParseGroup(node, entities, parsingData, traverse);
                    continue;
                }

                ParseSegment(node, entities, parsingData, traverse);
            }

            var result = new ParseCoreResult(entities, true);
            MessageParsed?.Invoke(this, new MessageParseredEventArgs(result));

            return result;
        }

        protected bool ExistSequenceMapping(IList<HL7SegmentSequenceMapping> mappings, int fieldIndex)
        {
            return mappings.Any(x => x.FieldIndex == fieldIndex);
        }

        #endregion

        /// <summary>
        /// Sends an info message to the users attached to the given providers and commits it at
        /// once. It returns early when no attached users or no user names are found. Recipient
        /// names are joined with ';', for example "userA;userB".
        /// </summary>
        void SendMessageToProvider(IList<int> providerIDs)
        {
            var userIDs = ProviderMgr.GetAttachedUserIDs(_dc, providerIDs.ToArray());
            if (userIDs.Count == 0)
                return;

            var reps = UserMgr.GetUserNames(_dc, userIDs);
            if (reps.Count == 0)
                return;

            var message = new WinApp.GeneralModules.DataAccess.Entities.Message();
            message.To = string.Join(";", reps.Select(x => x.Name).ToArray());
            message.PriorityID = 3;
            message.SentOn = DateTime.Now;
            message.Subject = "Importing HL7 files";

            MessageDAO.SendMessage(_dc, message, MessageBoxType.Info);
            _dc.SubmitChanges();
        }

        #region Evaluating Mapping Conditional Expression


        /// <summary>
        /// Runs at most once per segment node, guarded by MappingsExpressionExecuted, and only once
        /// the node holds an entity. Each mapping with a non-blank expression gets its own context
        /// built from the current patient, the segment, the node's first entity and the global
        /// cache. The flag is set only after the loop completes.
        /// </summary>
        private void EvalSequenceConditionalExpression(SegmentNode segmentNode,
            ParsingData parsingData, HL7ConnectionSegment connectionSegment, MessageTraverse traverse)
        {
            if (segmentNode.MappingsExpressionExecuted)
                return;

            if (segmentNode.Entities.Count == 0)
                return;

            // Only the first entity attached to the node is exposed to the expressions.
            var entity = (IIDEntity)segmentNode.Entities[0];

            var mappings = parsingData.ConnectionCache.GetMappings(connectionSegment.ID);
            foreach (var mapping in mappings)
            {
                if (StringHelper.IsBlank(mapping.ConditionalExpression))
                    continue;

                var mappingWrap = parsingData.ConnectionCache.CreateHL7SegmentSequenceMapping(mapping);

                var data = ConditionalExpressionData.Create(
                    new DcPatient(_dc, parsingData.GetPatient(IsErrorRecon)), (Segment)(object)segmentNode.Segment, entity,
                    mappingWrap, mapping.Sequence, traverse, parsingData.GlobalCache);

                var evaluator = new HL7ConditionalExpressionEvaluator(data, mapping.ConditionalExpression);
                evaluator.Eval(_logger, connectionSegment, mapping);
            }

            segmentNode.MappingsExpressionExecuted = true;
        }

        #endregion

        #region Parse Group/Segment, Create Entity 
        /// <summary>
        /// Depth first: nested groups are fully parsed before GroupParsed fires. The event receives
        /// the shared collection, which also holds entities from segments outside this group.
        /// </summary>
        private void ParseGroup(SegmentNode groupNode, HL7EntityCollection entities,
            ParsingData parsingData, MessageTraverse traverse)
        {
            foreach (var node in groupNode.RealChildSegments)
            {
                if (node.IsSegmentGroup)
                {
                    ParseGroup(node, entities, parsingData, traverse);
                    continue;
                }

                ParseSegment(node, entities, parsingData, traverse);
            }

            GroupParsed?.Invoke(this, new GroupParseredEventArgs(groupNode, entities));
        }

        private void ParseSegment(SegmentNode segmentNode, HL7EntityCollection entities,
            ParsingData parsingData, MessageTraverse traverse)
        {
            var connectionSegment = segmentNode.ConnectionSegment;
            // Segments without a configured connection segment are skipped with no events.
            if (connectionSegment == null)
                return;

            var mappings = parsingData.GetSequenceMappings(connectionSegment.ID);
            // An empty segment is still processed when any mapping has a conditional expression,
            // so those expressions can run. All() is true for an empty mapping list, so an empty
            // segment with no mappings is skipped.
            if (IgnoreSegment((object)segmentNode.Segment as Segment, mappings))
                return;

            var args = new SegmentParsingEventArgs(segmentNode, parsingData.Patient, traverse);
            OnSegmentParsing(args);
            // A handler that cancels stops this segment before any entity is chosen and before
            // SegmentParsed fires.
            if (args.Canceled)
                return;

            IEntity entity = null;

            // FixedNewOne writes every segment into the same target entity, and the Contains check
            // keeps it in the collection only once.
            if (parsingData.TargetEntityType == TargetEntityType.FixedNewOne)
            {
                entity = parsingData.TargetEntity;
                if (!entities.Contains(entity))
                    entities.Add(entity);

                WriteProperties(parsingData, connectionSegment, (Segment)(object)segmentNode.Segment, entity);
                segmentNode.AddEntity(entity);
            }
            else if (parsingData.TargetEntityType == TargetEntityType.NewPerSegment)
            {
                entity = CreateEntity(mappings);
                entities.Add(entity);

                WriteProperties(parsingData, connectionSegment, (Segment)(object)segmentNode.Segment, entity);
                segmentNode.AddEntity(entity);
            }
            else
            {
                // Assigned: the segments are parsed into the entity the caller chose (the new or matched patient, the schedule).
                entity = parsingData.TargetEntityType == TargetEntityType.Assigned && parsingData.TargetEntity != null ? parsingData.TargetEntity : GetEntity(mappings, parsingData.ConnectionCache, segmentNode);
                // This branch has no Contains check, so a reused entity is added again for each
                // segment that resolves to it.
                entities.Add(entity);

                WriteProperties(parsingData, connectionSegment, (Segment)(object)segmentNode.Segment, entity);
                segmentNode.AddEntity(entity);
            }

            // Runs after AddEntity because the evaluation reads segmentNode.Entities[0] and skips
            // nodes without entities.
            EvalSequenceConditionalExpression(segmentNode, parsingData, connectionSegment, traverse);

            SegmentParsed?.Invoke(this, new SegmentParsedEventArgs(entity, segmentNode));
        }        

        protected virtual void OnSegmentParsing(SegmentParsingEventArgs e)
        {
            SegmentParsing?.Invoke(this, e);
        }        

        /// <summary>
        /// True only for an EmptySegment whose mappings all lack a conditional expression.
        /// </summary>
        private static bool IgnoreSegment(Segment segment, IList<HL7SegmentSequenceMapping> mappings)
        {
            if ((object)segment is EmptySegment &&
                mappings.All(x => StringHelper.IsBlank(x.ConditionalExpression)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Segments under the same hosting group share one entity. The first non-null entity
        /// already attached to the group's descendants is reused, and one is created only when none
        /// exists yet. For example, a second segment in a group whose first segment produced an
        /// entity receives that same instance.
        /// </summary>
        private IEntity GetEntity(IList<HL7SegmentSequenceMapping> mappings,
            HL7ConnectionCache connectionCache, SegmentNode segmentNode)
        {
            var hostGroup = segmentNode.GetEntityHostedGroup(connectionCache.HL7ConnectionSegments);
            if (hostGroup.DescendantEntities.Count(x => x != null) == 0)
                return CreateEntity(mappings);

            return hostGroup.DescendantEntities.FirstOrDefault(x => x != null);
        }

        /// <summary>
        /// Asks each mapping for its export command. The first command whose EntityFactory produces
        /// an IEntity supplies the new entity, and null is returned when no command has one.
        /// </summary>
        private IEntity CreateEntity(IList<HL7SegmentSequenceMapping> mappings)
        {
            var allCommands = mappings
                .Select(x => HL7FieldCommandHelper.GetExportCommand(x, _dc))
                .Where(x => x != null)
                .ToList();

            if (allCommands.Count == 0)
                return null;

            foreach (var command in allCommands)
            {
                var entity = command.EntityFactory?.Invoke() as IEntity;
                if (entity != null)
                    return entity;
            }

            return null;
        }
        #endregion

        #region Writing Stuff

        /// <summary>
        /// Returns false for an empty segment without writing anything.
        /// </summary>
        private bool WriteProperties(ParsingData parsingData,
            HL7ConnectionSegment connectionSegment, Segment segment, IEntity entity)
        {
            if ((object)segment is EmptySegment)
                return false;

            var result = false;
            var mappings = parsingData.ConnectionCache.GetMappings(connectionSegment.ID);
            foreach (var mapping in mappings)
            {
                var mappingWrap = parsingData.ConnectionCache.CreateHL7SegmentSequenceMapping(mapping);
                // WriteProperty is placed before || result so every mapping is written; the other
                // order would stop writing after the first success. The return value is true if
                // any mapping wrote.
                result = WriteProperty(parsingData.Patient, entity, parsingData.GlobalCache, mappingWrap, segment) || result;
            }

            return result;
        }

        /// <summary>
        /// Skips mappings with a blank sequence or no command. WritingProperty fires with the built
        /// value before the write, and commands that do not implement IHL7WritePropertyCommand
        /// count as not written.
        /// </summary>
        private bool WriteProperty(Patient patient, IEntity entity, HL7GlobalCache cache,
           HL7SequenceMappingWrap mappingWrap, Segment segment)
        {
            if (StringHelper.IsBlank(mappingWrap.SequenceMapping.Sequence))
                return false;

            var command = HL7FieldCommandHelper.GetCommand(mappingWrap.SequenceMapping, _dc, entity);
            if (command == null)
                return false;

            var value = HL7Value.CreateInstance(mappingWrap.SequenceMapping, segment);
            WritingProperty?.Invoke(this, new WritingPropertyEventArgs(command, mappingWrap.SequenceMapping,
                value, segment, entity));

            return ((object)command as IHL7WritePropertyCommand)?.WriteProperty_HL7(patient, (IIDEntity)entity, cache,
                mappingWrap, value) ?? false;
        }
        #endregion
    }
}
