/*
 * Saves, loads, deletes and re-types patient lab results, and ties them to HM alerts, templates
 * and records. The public save overloads either build virtual lab results or receive them, choose
 * a group ID, and all pass into SaveOrUpdateCore. SaveOrUpdateCore removes deleted rows, converts
 * each virtual result and its children into a tracked PatientLabResult, saves the HM alerts, and
 * submits once per result. It then adds HM templates and records and stores embedded HL7 PDFs.
 * Those later steps depend on translab[i] and labResults[i] staying aligned by index. HL7 import
 * runs every aggregation inside one transaction scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using DevExpress.XtraRichEdit.Model;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.Guides;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp;
using WinApp.DataAccess;
using WinApp.DataAccess.Interfaces;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;
using HMItemTypes = MelriRel.DataAccess.Enums.HMItemTypes;


namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientLabResultMgr: BasePatientMgr
    {
        public static readonly PatientLabResultMgr Instance = new PatientLabResultMgr();

        /// <summary>
        /// Get alert of hm items based on lab results
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="patient"></param>
        /// <param name="patientLabResults"></param>
        /// <returns>
        /// Warning: the order of calculated alert is based on patienLabResults,
        /// Wrong order may lead to wrong result due to the duplication of labnameId and patientId in HMRef
        /// </returns>
        public static IReadOnlyList<PatientHMAlert> GetPatientHMAlert(IDataContextWrapper dc, Patient patient, IList<VirtualPatientLabResult> patientLabResults) {
            // A null input gives null rather than an empty list, so callers must check for it.
            if (patientLabResults == null) {
                return null;
            }
            // Keys start at 1 and follow the input order, so three results get keys 1, 2 and 3.
            // The returns note says this order decides the outcome when lab name and patient
            // repeat.
            var lstRef = new HMReferenceIDValueCollection();
            var count = 1;
            foreach (var labResult in patientLabResults) {
                lstRef.Add(count, labResult);
                count++;
            }
            // PatientHMAlerts is read only after SetHMAlert has run on the same helper, so the two
            // calls must stay in this order.
            var hmAlertHelper = L.Get<IPatientHMAlertHelper>();
            hmAlertHelper.SetHMAlert(dc, lstRef,
                patient, HMItemTypes.LabResult, HMAlertData.CreateInstance(dc, App.UserGID));
            return hmAlertHelper.PatientHMAlerts;
        }

        public static PatientLabResult GetSingle(IDataContextWrapper dc, int id) {
            return PatientLabResultDAO.Instance.GetSingle(dc, id);
        }

        public static VirtualPatientLabResult SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientLabResult labResult, List<int> userGroupIDs) {
            // When the lab name has a data type, the typed value is looked up among that type's
            // data items. If an item matches, the value is replaced by that item's ID as a string;
            // for example, a match with ID 7 stores "7".
            if (labResult.LabName?.DataTypeID != null) {
                var item = LabDataTypeDataDAO.GetSingle(dc, labResult.LabName.DataTypeID.Value,
                    labResult.Value);
                //if can not find. i do nothing it will display as old way
                if (item != null) {
                    labResult.Value = item.ID.ToString();
                }
            }
            var header = new VirtualPatientLabResultHeader();
            // The lab-name list is loaded once and shared by the header copy and the entity copy
            // below.
            var labNames = LabNameMgr.GetList(dc).ToList();
            header.CopyFromPatientLabResult(dc, labResult, labNames);
            var virtualEntity = new VirtualPatientLabResult();
            virtualEntity.CopyFromPatientLabResult(dc, labResult, labNames);
            var patient = PatientDAO.GetSingle(dc, patientID, false);
            // Nothing is deleted here and no alerts are passed. An existing group ID is reused,
            // otherwise a new one is made.
            var ret = SaveOrUpdateCore(dc, patient, header,
                new[] { virtualEntity }.ToList().AsReadOnly(),
                new List<int>(), virtualEntity.GroupID == Guid.Empty ? Guid.NewGuid() : virtualEntity.GroupID,
                false, userGroupIDs, null);
            //items.First can be different item but the way we display it is use ID for most info
            return VirtualPatientLabResult.GetHierarchicalList(dc, ret).FirstOrDefault();
        }
        /// <summary>
        /// Convenience overload that saves without alerts and discards the returned group ID and
        /// type.
        /// </summary>
        public static void SaveOrUpdate(IDataContextWrapper dc, VirtualPatientLabResultHeader header, int patientID,
            IReadOnlyList<VirtualPatientLabResult> labResults, List<int> deletedIds, List<int> userGroupIDs) {
            SaveOrUpdate(dc, header, patientID, labResults, deletedIds, userGroupIDs, null);
        }
        public static GroupIDLabType SaveOrUpdate(IDataContextWrapper dc, VirtualPatientLabResultHeader header, int patientID,
            IReadOnlyList<VirtualPatientLabResult> labResults, IList<int> deletedIds, List<int> userGroupIDs, IReadOnlyList<PatientHMAlert> patientHMAlerts) {
            // Starts with a null group ID and type, and is replaced only by the SaveOrUpdateCore
            // result inside the transaction.
            var ret = new GroupIDLabType(default(Guid?), default(int?));
            TransactionHelper.ExecuteTransactionScope(
                () => {
                    var groupID = Guid.NewGuid();
                    // The first non-empty group ID among the results wins. For example, groups
                    // {Empty, G1, G2} give G1, so every saved result joins G1. If all are empty,
                    // the fresh GUID is kept.
                    var lstGroupID = labResults.Select(x => x.GroupID).Where(x => x != default(Guid)).ToList();
                    if (lstGroupID.Count > 0) {
                        groupID = lstGroupID[0];
                    }

                    var patient =
                        PatientDAO.GetSingle(dc, patientID, false);
                    ret = SaveOrUpdateCore(dc, patient, header, labResults.ToList(), deletedIds, groupID, false,
                        userGroupIDs, patientHMAlerts);
                });
            return ret;
        }
        public static void SaveOrUpdateHL7(IDataContextWrapper dc,
            IList<PatientLabResultAggregation> patientLabResultAggregations,
            int patientID, Guid fileID) {
            TransactionHelper.ExecuteTransactionScope(
                () => {
                    // HM template details for the import are looked up with the admin roles, not
                    // the current user's roles.
                    var userGroupIDs = UserGroupMgr.GetAdminRoles(dc);
                    var patient = PatientMgr.GetSingle(dc, patientID, false);
                    foreach (var labResultAggregation in patientLabResultAggregations) {
                        // Any with a predicate that always returns false visits every element. It
                        // is used here as a for-each to stamp each validated result with the
                        // file's ID and the HL7 flag.
                        labResultAggregation.ValidatedLabResults.Any(x => {x.SetHL7FileGroupID(fileID); return false;});
                        labResultAggregation.ValidatedLabResults.Any(x => {x.SetFromHL7(true); return false;});
                    }
                    // Stale results are updated after the stamping above and before any
                    // aggregation is saved.
                    PatientLabResultAggregation.UpdateStalePatientLabResults(patient, patientLabResultAggregations,
                        fileID);
                    foreach (var labResultAggregation in patientLabResultAggregations) {
                        // Ignorable aggregations, and aggregations with no valid results, are
                        // skipped entirely.
                        if (labResultAggregation.CanBeIgnored || labResultAggregation.EmptyValidLabResults) {
                            continue;
                        }
                        // Passing true marks the header-only placeholder as HL7 when an
                        // aggregation has no results.
                        SaveOrUpdateCore(dc, patient, labResultAggregation.Header,
                            labResultAggregation.ValidatedLabResults.ToList().AsReadOnly(), new List<int>(),
                            labResultAggregation.Header.GroupID, true, userGroupIDs, null);
                    }
                });
        }

        private static GroupIDLabType SaveOrUpdateCore(IDataContextWrapper dc, Patient patient,
            VirtualPatientLabResultHeader header,
            IReadOnlyList<VirtualPatientLabResult> virtualLabResults, IList<int> deletedIds, Guid groupID,
            bool fromHL7ForNoResult, List<int> userGroupIDs, IReadOnlyList<PatientHMAlert> patientAlerts ) {
            // Deletions run before any conversion, so rows named in deletedIds are handled before
            // the remaining results are converted and saved.
            PatientLabResultDAO.Instance.DeleteLabResults(dc, patient, virtualLabResults, deletedIds);
            IList<VirtualPatientLabResult> translab = virtualLabResults.ToList();
            // With no results, a placeholder mapped from the header is saved, so the header data
            // is still stored.
            if (virtualLabResults.Count == 0) {
                var virtualEntity = new VirtualPatientLabResult();
                Mapper.Map(header, virtualEntity);
                virtualEntity.FromHL7 = fromHL7ForNoResult;
                translab.Add(virtualEntity);
            }
            var labResults = new List<PatientLabResult>();
            foreach (var virtualEntity in translab) {
                var labResult =
                    ConvertToPatientLabResult(dc, header, virtualEntity, patient, groupID);
                // Children share the header and group ID and are linked to their parent through
                // Dic_PatientLabResult1. They are not added to labResults, so it stays
                // index-aligned with translab.
                foreach (var child in virtualEntity.Children) {
                    ConvertToPatientLabResult(dc, header, child, patient, groupID).Dic_PatientLabResult1 =
                        labResult;
                }
                labResults.Add(labResult);
            }
            //save could cause the changeconflictexception
            PatientHMAlertDAO.Instance.SaveOrUpdateHMAlert(dc, patient,patientAlerts);

            // Submits once per top-level result, each time with that result as the audited table.
            // This relies on labResults having one entry per translab entry.
            for (var i = 0; i <= translab.Count - 1; i++) {
                dc.MainAuditedTable =
                    MainAuditedTable.CreateInstance(labResults[i]);
                dc.SubmitChanges();
            }

            // Runs after the per-result submits, and uses the same index i to pair each virtual
            // result with its saved entity.
            SaveOrUpdatePatientHM_HMRecord(dc, translab, userGroupIDs, patient, labResults);
            dc.SubmitChanges();
            // The PDF step runs after the HM records, and the extra submit afterwards saves the
            // multimedia entity IDs it sets.
            CreatePDF(dc, translab, labResults);

            dc.SubmitChanges();
            // Returns the first top-level result's group ID and type. labResults always has at
            // least one entry, but that entry can be null when an existing ID was not found on the
            // patient.
            if (labResults.FirstOrDefault() != null) {
                var firstLabResult = labResults.FirstOrDefault();
                var labResult = new GroupIDLabType(firstLabResult.GroupID, firstLabResult.LabResultType);
                return labResult;
            }
            return GroupIDLabType.Empty;
        }

        private static void SaveOrUpdatePatientHM_HMRecord(IDataContextWrapper dc,
            IList<VirtualPatientLabResult> virtualLabResults, List<int> userGroupIDs, Patient patient,
            IList<PatientLabResult> patientLabResults) {
            var patientHMTemplateDetailWithRuleLst =
                HMTemplateDetailDAO.Instance.GetHMDetailsByPatient(dc, patient, userGroupIDs);
            var activeHMTemplateLst = L.Get<IHMTemplateDAO>().GetActiveList(dc);
            for (var i = 0; i <= virtualLabResults.Count - 1; i++) {
                var labResult = virtualLabResults[i];
                // Results without a lab name ID get neither an HM template nor an HM record.
                if (!labResult.LabNameID.HasValue) {
                    continue;
                }
                // The template is keyed by lab name, numeric flag and value, while the record is
                // built from the saved entity at the same index.
                PatientLabResultDAO.Instance.AddPatientHMTemplate(dc, patient,
                    activeHMTemplateLst, labResult.LabIsNumeric, labResult.LabNameID.Value, labResult.Value);
                PatientHMRecordDAO.AddPatientHMRecord(patient, patientLabResults[i],
                    patientHMTemplateDetailWithRuleLst);
            }
        }

        private static void CreatePDF(IDataContextWrapper dc, IList<VirtualPatientLabResult> virtualLabResults,
            IList<PatientLabResult> patientLabResults) {
            // PDFs are extracted first so HL7Multimedia exists before its EntityID is set from the
            // saved result's ID.
            CreatePDFCore(dc, virtualLabResults, patientLabResults);
            for (var i = 0; i <= virtualLabResults.Count - 1; i++) {
                var labResult = virtualLabResults[i];
                if (labResult.HL7Multimedia != null) {
                    labResult.HL7Multimedia.EntityID = patientLabResults[i].ID;
                }
            }
        }

        private static void CreatePDFCore(IDataContextWrapper dc, IList<VirtualPatientLabResult> labResults,
            IList<PatientLabResult> patientLabResults) {
            for (var i = 0; i < labResults.Count; i++) {
                string base64pdf;
                // When a result carries an HL7 PDF, the value is cleared on both the virtual and
                // the stored result, and the PDF is saved as multimedia instead.
                if (labResults[i].ContainsHL7PDF(out base64pdf)) {
                    labResults[i].Value = null;
                    patientLabResults[i].Value = null;
                    var multimedia = BelneTorMultimediaPersister
                        .SavePatientLabResultHL7File(dc, labResults[i], base64pdf);
                    // If saving the file returns null, HL7Multimedia keeps whatever it already
                    // held.
                    if (multimedia != null) {
                        labResults[i].HL7Multimedia = multimedia;
                    }
                }
            }
            dc.SubmitChanges();
        }

        private static PatientLabResult ConvertToPatientLabResult(IDataContextWrapper dc,
            VirtualPatientLabResultHeader header, VirtualPatientLabResult virtualEntity,
            Patient patient, Guid groupID) {
            PatientLabResult labResult;
            // An ID of zero or less means a new result. It is added to the patient's collection
            // and queued for insert.
            if (virtualEntity.ID <= 0) {
                labResult = new PatientLabResult();
                patient.PatientLabResults.Add(labResult);
                dc.InsertOnSubmit(labResult);
            } else {
                // Existing results are found only among the patient's loaded results. When none
                // matches, null is returned and nothing is copied.
                labResult = patient.PatientLabResults.FirstOrDefault(r => r.ID == virtualEntity.ID);
                    // Before the copy, each HM record tied to this lab name's template details
                    // takes the incoming value.
                    if (labResult?.LabNameID != null) {
                    var cDetalids =
                        PatientHMExtensions.GetHMTemplateDetailID(dc, patient, HMItemTypes.LabResult, labResult.LabNameID.Value);
                    foreach (var detailid in cDetalids) {
                            var hmRecord = patient.GetHMRecord(HMItemTypes.LabResult, detailid, labResult.ID);
                            if (hmRecord != null) {
                                hmRecord.Value = virtualEntity.Value;
                            }
                    }
                    }           
            }
            if (labResult != null) {
                labResult.CopyFrom(virtualEntity, header, dc);
                // Entities that still have ID 0 after the copy are new and start as Queued.
                if (labResult.ID == 0) {
                    labResult.LabResultType = (int)LabResultType.Queued;
                }
                // Every converted result, children included, is put in the group chosen by the
                // caller.
                labResult.GroupID = groupID;
            }
            return labResult;
        }

        public static IQueryable<PatientLabResult> GetList(IDataContextWrapper dc, int patientID, HMTemplateDetail item) {
            return PatientLabResultDAO.Instance.GetList(dc, patientID, item);
        }

        public static PatientLabResult GetEntity(Patient patient, int rowID) {
            // rowID is a zero-based position among non-deleted results, newest first. 0 gives the
            // newest and 1 the next one; a position past the end gives null.
            return patient.PatientLabResults.Where(x => x.IsDeleted == false)
                .OrderByDescending(v => v.CreatedDate)
                .Skip(rowID)
                .FirstOrDefault();
        }

        public static void Delete(int id) {
            // Uses its own data context rather than one passed in.
            var dc = L.Get<IDataContextWrapperFactory>().Create(true);
            var item = PatientLabResultDAO.Instance.GetSingle(dc, id);
            if (item == null) {
                return;
            }
            // Each child is deleted together with its signatures. Every loop pass overwrites
            // MainAuditedTable, and the parent's assignment below is the one still set when
            // changes are submitted.
            foreach (var child in item.PatientLabResults) {
                dc.DeleteAllOnSubmit(dc.GetEntities<PatientLabResultSignature>().Where(x => x.PatientLabResultID == child.ID));
                dc.DeleteOnSubmit(child);
                dc.MainAuditedTable = MainAuditedTable.CreateInstance(child, AuditAction.Delete);
            }
            dc.DeleteOnSubmit(item);
            dc.DeleteAllOnSubmit(dc.GetEntities<PatientLabResultSignature>().Where(x => x.PatientLabResultID == id));
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(item, AuditAction.Delete);
            // HM records for this result are removed, and the patient is updated with the current
            // user's roles before the single submit.
            PatientHMRecordDAO.RemovePatientHMRecordOfLabResult(dc, item.Patient, item);
            PatientMgr.Instance.Update(dc, item.Patient,
                UserGroupMgr.GetUserRoles(dc, App.UserGID));
            dc.SubmitChanges();
        }

        public static void MoveTo(int patientLabResultID, LabResultType type) {
            // Only the type changes, and an unknown ID does nothing.
            var dc = new DataContextWrapper(true);
            var item = dc.PatientLabResults.FirstOrDefault(x => x.ID == patientLabResultID);
            if (item != null) {
                item.LabResultType = (int)type;
                dc.MainAuditedTable = MainAuditedTable.CreateInstance(item, AuditAction.Update);
                dc.SubmitChanges();
            }
        }

    }
}
