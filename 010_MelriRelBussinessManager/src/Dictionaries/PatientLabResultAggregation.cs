/*
 * Groups a patient's HL7 lab results by GroupID into aggregations, each holding a header result,
 * its validated results and whether a lab name was set. Instances come from already-validated
 * virtual results, which get stamped with a file ID, or from parent results that first have their
 * header and medical director updated. UpdateStalePatientLabResults then reconciles the patient's
 * existing Current results with each aggregation. Finally it gives every result in the aggregation
 * the header's GroupID. The extension methods test the whole set for aggregations that have a lab
 * name but no valid results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.HL7;
using MelriRel.BussinessManager.Guides;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.Dictionaries {
	public static class PatientLabResultAggregationExtensions {
		/// <summary>
		/// Returns false for a null or empty list, and false as soon as any aggregation has a lab
		/// name but no validated results.
		/// </summary>
		public static bool AllValid(this IList<PatientLabResultAggregation> aggregations) {
			if (aggregations == null || aggregations.Count == 0)
				return false;

			foreach (var aggregation in aggregations)
				if (aggregation.EmptyValidLabResults)
					return false;

			return true;
		}

		/// <summary>
		/// Unlike AllValid, a null or empty list counts as true here; otherwise every aggregation
		/// must have a lab name and no validated results.
		/// </summary>
		public static bool AllEmptyValidLabResults(this IList<PatientLabResultAggregation> aggregations) {
			if (aggregations == null || aggregations.Count == 0) {
				return true;
			}

			foreach (var aggregation in aggregations) {
				if (!aggregation.EmptyValidLabResults) {
					return false;
				}
			}
			return true;
		}
	}

	public class PatientLabResultAggregation {
		public IList<VirtualPatientLabResult> ValidatedLabResults { get; private set; }
		public VirtualPatientLabResultHeader Header { get; private set; }
		public bool CanBeIgnored { get; set; }
		public bool LabNameSet { get; private set; }

		/// <summary>
		/// True only if both conditions hold, so an aggregation with no results and no lab name is
		/// not counted as empty.
		/// </summary>
		public bool EmptyValidLabResults {
			get {
				return (ValidatedLabResults.Count == 0 && LabNameSet);
			}
		}

		private PatientLabResultAggregation(VirtualPatientLabResultHeader header, IList<VirtualPatientLabResult> validatedLabResults, bool labNameSet) {
			ValidatedLabResults = validatedLabResults;
			Header = header;
			LabNameSet = labNameSet;
			// The header passed in is changed in place. It gets a new GroupID when it has none, so
			// that MoveHeaderItemsToSameGroup never spreads an empty GroupID onto the results.
			if (header.GroupID == Guid.Empty)
				header.GroupID = Guid.NewGuid();
		}

		public static IList<PatientLabResultAggregation> CreateInstances(IList<VirtualPatientLabResult> patientLabResults, Guid fileID) {
			var patientLabResultAggregations = new List<PatientLabResultAggregation>();
			// Each distinct GroupID becomes one aggregation whose header is the group's first
			// result; LabNameSet is always true on this path.
			foreach (var groupID in patientLabResults.Select(x => x.GroupID).Distinct()) {
				var aggregationLabResults = patientLabResults.Where(x => x.GroupID == groupID).ToList();
				if (aggregationLabResults.Count > 0)
					patientLabResultAggregations.Add(new PatientLabResultAggregation(
						                                 aggregationLabResults[0], aggregationLabResults, true));
			}
			foreach (var patientLabResultAggregation in patientLabResultAggregations)
				patientLabResultAggregation.ValidatedLabResults.Any(x => {
					x.SetHL7FileGroupID(fileID);
					return false;
				});

			return patientLabResultAggregations;
		}

		public static void UpdateStalePatientLabResults(Patient patient, IList<PatientLabResultAggregation> patientLabResultAggregations, Guid fileGroupID) {
			// A null list is allowed and does nothing.
			if (patientLabResultAggregations != null) {
				foreach (var patientLabResultAggregation in patientLabResultAggregations) {
					patientLabResultAggregation.UpdateStalePatientLabResults(patient, fileGroupID);
				}
			}
		}

		public static IList<PatientLabResultAggregation> UpdateMedicalDirectorThenCreateInstances(
			IDataContextWrapper dc, MessageTraverse traverse, IList<PatientLabResult> parentLabResults, bool mustHaveLabNameIfNotPDF) {
			var patientLabResultAggregations = new List<PatientLabResultAggregation>();
			var activeLabNames = LabNameMgr.GetActiveList(dc);
			foreach (var groupID in parentLabResults.GetGroupIDs()) {
				var patientLabResults = parentLabResults.UpdateEachWithHeader(dc, groupID, activeLabNames);
				patientLabResults.UpdateMedicalDirector();
				var patientLabResultHeader = patientLabResults.CreateLabResultHeader(dc, activeLabNames);
				var validatedLabResults = patientLabResults.CreateValidatedLabResults(dc, traverse, activeLabNames, mustHaveLabNameIfNotPDF);
				var patientLabResultAggregation = new PatientLabResultAggregation(patientLabResultHeader, validatedLabResults,
				                                                                  patientLabResults.Any(x => x.LabNameSetInHL7));
				// When mustHaveLabNameIfNotPDF is true, groups with no validated results are
				// dropped; when it is false, every group is kept.
				if (mustHaveLabNameIfNotPDF && validatedLabResults.Count > 0)
					patientLabResultAggregations.Add(patientLabResultAggregation);
				else if (!mustHaveLabNameIfNotPDF)
					patientLabResultAggregations.Add(patientLabResultAggregation);
			}
			return patientLabResultAggregations;

		}

		public static ModelStateDictionary Validate(IDataContextWrapper dc, IList<PatientLabResult> patientLabResults, bool mustHaveLabNameIfNotPDF) {
			var modelState = new ModelStateDictionary();

			// Only results whose lab name was set in HL7 are checked. Their children's errors are
			// added only when the parent itself is valid; otherwise only the parent's errors are
			// recorded.
			foreach (var patientLabResult in patientLabResults.Where(x => x.LabNameSetInHL7)) {
				var parentWrongModelState = patientLabResult.ValidateHL7(dc, mustHaveLabNameIfNotPDF);
				if (parentWrongModelState.IsValid)
					modelState.AddAll(patientLabResult.GetChildrenModelState(dc, mustHaveLabNameIfNotPDF));
				else
					modelState.AddAll(parentWrongModelState);
			}
			return modelState;
		}

		private void UpdateStalePatientLabResults(Patient patient, Guid fileGroupID) {
			// With no results and no lab name, the header is copied onto matching Current results.
			// With both results and a lab name, matching Current results are moved to Historical.
			// The mixed cases do neither, but every case regroups the aggregation's own items.
			if (ValidatedLabResults.Count == 0 && !LabNameSet) {
				bool canBeIgnored;
				UpdatePatientLabResultsByHeaderObservateDate(patient, out canBeIgnored);
				CanBeIgnored = canBeIgnored;
			}
			else if (ValidatedLabResults.Count > 0 && LabNameSet)
				MoveToHistoricalAndSameGroup_ByObservateDateAndLabNameID(patient, fileGroupID);
			MoveHeaderItemsToSameGroup();
		}

		private void UpdatePatientLabResultsByHeaderObservateDate(Patient patient, out bool canBeIgnored) {
			// Without an observed date nothing is copied and CanBeIgnored ends up false. Otherwise
			// it is true only when at least one Current result had exactly that date.
			if (!Header.ObservedDate.HasValue) {
				canBeIgnored = false;
				return;
			}
			var staleLabResults = GetCurrentPatientLabResults(patient, Header.ObservedDate);
			foreach (var current in staleLabResults) {
				current.CopyFrom(Header);
			}
			canBeIgnored = staleLabResults.Any();
		}
		private void MoveToHistoricalAndSameGroup_ByObservateDateAndLabNameID(Patient patient, Guid fileGroupID) {
			foreach (var labResult in ItemsUnionChildren()) {
				// Results without an observed date or a lab name ID cannot be matched and are
				// skipped. Current results that came from the same HL7 file group are excluded, so
				// only results from other files become Historical.
				if (NullObservateDateOrLabName(labResult))
					continue;
				foreach (var current in GetCurrentPatientLabResults(
					patient, labResult.ObservedDate, labResult.LabNameID, fileGroupID)) {
					current.LabResultType = (int)HL7LabResultType.Historical;
					current.GroupID = Header.GroupID;
				}
			}
		}

		private void MoveHeaderItemsToSameGroup() {
			foreach (var labResult in ItemsUnionChildren()) {
				labResult.GroupID = Header.GroupID;
			}
		}

		private static bool NullObservateDateOrLabName(VirtualPatientLabResult @virtual) {
			return (!@virtual.ObservedDate.HasValue || !@virtual.LabNameID.HasValue);
		}

		private List<VirtualPatientLabResult> ItemsUnionChildren() {
			var labResults = new List<VirtualPatientLabResult>();
			labResults.AddRange(ValidatedLabResults);
			// Only one level of children is included; grandchildren are not.
			labResults.AddRange(ValidatedLabResults.SelectMany(x => x.Children));
			return labResults;
		}

		private List<PatientLabResult> GetCurrentPatientLabResults(Patient patient, DateTime? observedDate) {
			// Dates are compared as nullable values, so a null observedDate matches only results
			// that have no observed date.
			return patient.PatientLabResults.Where(x => x.LabResultType == (int)HL7LabResultType.Current)
			              .Where(x => x.ObservedDate == observedDate).ToList();
		}

		private static List<PatientLabResult> GetCurrentPatientLabResults(Patient patient, DateTime? observedDate, int? labNameID, Guid fileGroupID) {
			return patient.PatientLabResults.Where(x => x.LabResultType == (int)HL7LabResultType.Current && x.HL7FileGroupID != fileGroupID)
			              .Where(x => x.ObservedDate == observedDate && x.LabNameID == labNameID).ToList();
		}
	}
}
