/*
 * Turns SIU scheduling messages into Schedule rows. A schedule finder drives matching, and Parse
 * branches on the matched function. An add builds one new schedule, an update reloads every
 * matched schedule, and a delete moves the file to error handling. Each schedule is filled by
 * ParseCore, normalized, validated and then inserted, while stored ones are written through the
 * context's change tracking; an SIU_S17 event deletes the stored row instead. While properties are
 * written, an unknown schedule reason text is added to the reason list on the fly.
 */
using System.Collections.Generic;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.Tools;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldCommands;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.HL7;
using MelriRel.HL7Connector.EntityMatchers;
using WinApp.DataAccess;
using WinApp.Objects;
using System.Linq;
using MelriRel.BussinessManager.HL7;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;

namespace MelriRel.HL7Connector.Core
{
    public class SIUParser : ParserBase
    {
        /// <summary>
        /// Returns null instead of a parser when the file has no message type, so callers must
        /// check the result.
        /// </summary>
        public static SIUParser CreateInstance(IDataContextWrapper dc, IHL7File filePath, HL7Connection connection, IHL7JobLogger logger)
        {
            if (filePath.MessageType == null)
                return null;
            return new SIUParser(dc, filePath, connection, logger);
        }

        private SIUParser(IDataContextWrapper dc, IHL7File filePath, HL7Connection connection, IHL7JobLogger logger)
            : base(dc, filePath, connection, logger)
        {
            // With this subscription, every property written during parsing passes through the
            // reason handler below.
            WritingProperty += SIUParser_WritingProperty;
        }

        protected sealed override IMatchedPatientFinder GetMatchedPatientFinder()
        {
            // Parse casts the matches to MatchedSchedule, so this finder and that cast must stay
            // in step.
            return new MatchedScheduleFinder(_logger);
        }

        protected sealed override bool ExitIfNonePatientMatched
        {
            // Reports false to the base class's exit-on-no-patient check; ParserSchedule accepts a
            // missing patient and builds the schedule without one.
            get { return false; }
        }

        protected sealed override ParseResult Parse(MatchedPatient matchedPatient, MessageTraverse traverse)
        {
            ParseResult parseResult = ParseResult.Empty;
            MatchedSchedule matchedSchedule = (MatchedSchedule)matchedPatient;

            if (matchedSchedule.Function == Function.Add || matchedSchedule.Function == Function.Update)
            {
                parseResult = SaveOrUpdateOrDelete(matchedSchedule, traverse);
            }
            else if (matchedSchedule.Function == Function.Delete)
            {
                // A delete is logged as an empty match, and its temporary file is moved to error
                // with a None result.
                _logger?.LogEmptyMatchedPatient(_file.OriginPath, _connection.Name);
                _file.MoveTempFileToError(_connection, " No schedule is matched.", _logger);
                return new ParseResult(matchedSchedule, traverse, ParseResultType.None);
            }
            // Any function other than add, update or delete falls through with the Empty result.
            return parseResult;
        }

        private ParseResult SaveOrUpdateOrDelete(MatchedSchedule matchedSchedule, MessageTraverse traverse)
        {
            if (_connection == null)
                return ParseResult.Empty;

            IList<Schedule> schedules = new List<Schedule>();

            // An add starts from one new schedule. Updates and deletes load each schedule the
            // finder matched and keep only those that parse and validate.
            if (matchedSchedule.Function == Function.Add)
            {
                Schedule schedule = GetSchedule(matchedSchedule, null, traverse);
                if (schedule != null)
                    schedules.Add(schedule);
            }
            else
            {
                foreach (IDName scheduleEntityId in matchedSchedule.Schedules)
                {
                    Schedule schedule = GetSchedule(matchedSchedule, scheduleEntityId, traverse);
                    if (schedule != null)
                        schedules.Add(schedule);
                }
            }

            // Save runs even for an empty list, in which case it only submits the context.
            Save(schedules);

            if (schedules.Count == 0)
                return ParseResult.Empty;

            return new ParseResult(matchedSchedule, traverse, ParseResultType.Complete);
        }

        private void Save(IList<Schedule> schedules)
        {
            foreach (Schedule schedule in schedules)
            {
                // A non-positive ID marks a schedule built here and never stored. Stored schedules
                // are already tracked by the context, so SubmitChanges below writes their changed
                // values.
                if (schedule.ID <= 0)
                {
                    _dc.InsertOnSubmit(schedule);
                }
                else
                {
                    UpdateOrDelete(schedule);
                }
            }
            // One submit covers every insert, tracked change and delete for this message.
            _dc.SubmitChanges();
        }

        private Schedule GetSchedule(MatchedSchedule matchedSchedule, IDName schedule, MessageTraverse traverse)
        {
            // Only the first matched patient is used; with no patient, the schedule is parsed
            // without one.
            return matchedSchedule.PatientIDs.Count > 0 ? ParserSchedule(schedule, matchedSchedule.PatientIDs[0], traverse) : ParserSchedule(schedule, null, traverse);
        }

        private Schedule ParserSchedule(IDName s, int? patientID, MessageTraverse traverse)
        {
            Patient patient = patientID == null ? null : PatientMgr.GetSingle(_dc, (int)patientID, false);
            // A new schedule starts with end-time calculation switched off. An update whose ID is
            // no longer in the table yields null.
            Schedule schedule = s == null ? new Schedule { PreventCalculateEndTime = true } : _dc.Schedules.FirstOrDefault(x => x.ID == s.ID);
            if (schedule == null)
                return null;

            HL7ConnectionCache cache = HL7ConnectionCache.Create(_dc, _connection.ID, false);

            ParsingData parsingData = ParsingData.Assigned(HL7GlobalCache.Create(_dc), cache, patient, schedule);
            ParseCoreResult result = ParseCore(parsingData, traverse);

            // Runs before the Written check, so a loaded existing schedule is changed even when
            // nothing was written to it; a dropped one is refreshed below.
            PurifySchedule(schedule, patient);

            if (!result.Written)
            {
                // A dropped existing schedule gets its stored values back, so the submit in Save
                // does not write them.
                if (s != null)
                    _dc.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, schedule);
                return null;
            }

            // A schedule with fatal errors is logged with the validation result, and a loaded one
            // has its stored values restored before null is returned.
            ModelStateDictionary validateResult = schedule.Validate(_dc);
            if (validateResult.FatalErrorCount > 0)
                _logger?.Log("Parsered Schedule isn't valid." + validateResult, _connection.Name);
            else
                return schedule;

            if (s != null)
                _dc.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, schedule);
            return null;
        }

        private void UpdateOrDelete(Schedule schedule)
        {
            // The stored row is found by HL7UniqueID, not by ID; without a match, only a log entry
            // is written.
            Schedule exitingOne = ScheduleDAO.GetSingle(_dc, schedule.HL7UniqueID);
            if (exitingOne == null)
            {
                _logger?.Log(GetUpdateErrorMessage(schedule), _connection.Name);
                return;
            }

            // An SIU_S17 event deletes the matched row without an audit entry; for other events,
            // the submit in Save writes the tracked changes.
            if (_file.MessageType.EventType == "SIU_S17")
                ScheduleDAO.DeleteWithoutAudit(_dc, exitingOne.ID);
        }

        private void PurifySchedule(Schedule schedule, Patient patient)
        {
            // The custom field entity follows the patient and is cleared when there is none, and
            // EventTypeID is reset to 0 on every parsed schedule.
            schedule.CustomFieldEntityID = patient?.ID;
            schedule.EventTypeID = 0;

            schedule.HL7EventType = _file?.MessageType?.EventType;

            // The end time is recalculated only when it is not after the start and both a duration
            // and a unit are present. For example, start and end both at 09:00 with a 30-minute
            // duration gets a new end, while a missing duration leaves the end as parsed.
            if ((schedule.EndTime <= schedule.StartTime) && (schedule.Duration != null && schedule.DurationUnit != null))
            {
                schedule.PreventCalculateEndTime = false;
                schedule.CalculateEndTime();
            }
        }

        private void SIUParser_WritingProperty(object sender, WritingPropertyEventArgs e)
        {
            // The handler acts only on a non-blank ScheduleReason value that has a sequence
            // mapping and no cross-references.
            if (e.Command == null)
                return;
            if (e.SequenceMapping == null)
                return;
            if ((e.HL7Value?.Value).IsBlank())
                return;
            if (e.Command.FieldID.ID != ScheduleFieldID.ScheduleReason.ID)
                return;
            if (e.SequenceMapping.CrossReferences.Count > 0)
                return;

            // If the name lookup, which ignores white space, already finds a reason, no new one is
            // added.
            if (ScheduleReasonDAO.Instance.GetSingleByWhiteSpaceInsensitiveName(_dc, e.HL7Value?.Value) != null)
                return;

            ScheduleReason scheduleReason = new ScheduleReason();
            scheduleReason.Name = e.HL7Value.Value;
            _dc.InsertOnSubmit(scheduleReason);
            // The new reason is submitted at once, separately from the schedule submit in Save.
            _dc.SubmitChanges();
        }

        private string GetUpdateErrorMessage(Schedule schedule)
        {
            return string.Format("Schedule: HL7UniqueID{0}, CustomFieldEntityID:{1}, StartTime: {2}", schedule.HL7UniqueID, schedule.CustomFieldEntityID, schedule.StartTime);
        }
    }
}
