/*
 * Base for executors that insert a whole section, or scope, of a clinical note for one field
 * group. An executor keeps its group, the group's nested subgroups and a collection of field
 * executors. Insertion writes the subclass's CommandContent at the caret and moves the caret past
 * the last ">" in the inserted text. Two factories are provided. GetInsertScopeCommandExecutors
 * makes an insert executor for each supported group. GetNewScopeCommandExecutors reuses those
 * groups except TeleHealth and NextPendingSchedule and makes a new-scope executor for each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.Entities;
using System.Text.RegularExpressions;
using DevExpress.XtraRichEdit;
using WinApp.Editors.DXUtil.Extensions;
using MelriRel.BussinessManager.PatientNotes.Commands;
using DevExpress.XtraRichEdit.API.Native;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
	public abstract class ScopeCommandExecutor : FieldCommandExecutor
	{
		private readonly FieldGroupID _fieldGroupID;
		/// <summary>
		/// The initial empty list is replaced in the constructor by the list from GetNestGroups.
		/// </summary>
		protected readonly IList<FieldGroupID> _nestedGroups = new List<FieldGroupID>();

		protected readonly FieldCommandExecutorCollection _fields;

		public abstract string CommandContent { get; }

		public abstract string WrappedCommandContent { get; }

		protected ScopeCommandExecutor(IDataContextWrapper dc, int patientID, FieldGroupID fieldGroupID, FieldCommandExecutorCollection fields)
			: base(dc, patientID)
		{
			_fieldGroupID = fieldGroupID;
			Name = fieldGroupID.Name;
			_fields = fields;
			_nestedGroups = GetNestGroups(fieldGroupID);
		}

		public string Name { get; private set; }

		public string Command
		{
			get
			{
				var content = CommandContent;
				if (string.IsNullOrEmpty(content))
				{
					return string.Empty;
				}
				// Only CRLF pairs are removed; a lone "\r" or "\n" stays in Command.
				return new Regex("\r\n").Replace(content, string.Empty);
			}
		}

		public override FieldGroupID GroupID
		{
			get { return _fieldGroupID; }
		}

		public sealed override DocumentRange Insert(RichEditControl richEdit)
		{
			var range = richEdit.Document.InsertText(richEdit.Document.CaretPosition, CommandContent);
			var regex = new Regex(Regex.Escape(">"));
			// Only ">" characters inside the newly inserted range are searched.
			var found = richEdit.Document.FindAll(regex, range);
			if (found.Length != 0)
			{
				// If the last ">" ends at position 20, the caret moves to 21. With no ">" the
				// caret is left where the insertion put it.
				var position = richEdit.Document.CreatePosition(found[found.Length - 1].End.ToInt() + 1);
				richEdit.Document.CaretPosition = position;
			}
			return range;
		}

		public sealed override DocumentRange InsertParaQuickWord(RichEditControl richEdit)
		{
			return Insert(richEdit);
		}

		public static IList<ScopeCommandExecutor> GetNewScopeCommandExecutors(IDataContextWrapper dc, int patientID)
		{
			var noteScopeCommandExecutors = FieldCommandExecutorCollection.GetScopeCommandExecutors(patientID);
			var executors = GetInsertScopeCommandExecutors(dc, patientID);
			// When a group is absent, FirstOrDefault yields null and Remove just returns false.
			executors.Remove(executors.FirstOrDefault(x => x.GroupID.ID == FieldGroupID.TeleHealth.ID));
			executors.Remove(executors.FirstOrDefault(x => x.GroupID.ID == FieldGroupID.NextPendingSchedule.ID));
			// Only the group IDs of the insert executors are reused; every new executor shares one
			// scope collection.
			return executors
				.Select(x => new NewScopeExecutor(dc, patientID, x.GroupID, noteScopeCommandExecutors))
				.OfType<ScopeCommandExecutor>()
				.ToList();
		}

		public static IList<ScopeCommandExecutor> GetInsertScopeCommandExecutors(IDataContextWrapper dc, int patientID)
		{
			// The order of this array sets the order of the returned executors.
			var groups = new[]
			{
				FieldGroupID.Vital,
				FieldGroupID.PatientAllergy,
				FieldGroupID.PatientImmunization,
				FieldGroupID.Problem,
				FieldGroupID.PatientMedication,
				FieldGroupID.LabResult,
				FieldGroupID.Smoking,
				FieldGroupID.DrugUse,
				FieldGroupID.AlcoholUse,
				FieldGroupID.Exercise,
				FieldGroupID.Diet,
				FieldGroupID.PastIllness,
				FieldGroupID.Order,
				FieldGroupID.PastSurgery,
				FieldGroupID.TextLab,
				FieldGroupID.CC,
				FieldGroupID.SocialHistory,
				FieldGroupID.FamilyHistory,
				FieldGroupID.Practice,
				FieldGroupID.CarePlan,
				FieldGroupID.CarePlanGoal,
				FieldGroupID.CarePlanHealthConcern,
				FieldGroupID.CarePlanTreatment,
				FieldGroupID.CarePlanInstruction,
				FieldGroupID.CarePlanProvider,
				FieldGroupID.CarePlanReferral,
				FieldGroupID.ClinicalAssessment,
				FieldGroupID.ClinicalEncounter,
				FieldGroupID.TeleHealth,
				FieldGroupID.NextPendingSchedule
			};

			// One scope collection is built and shared by all the executors created below.
			var scopeFields = FieldCommandExecutorCollection.GetScopeCommandExecutors(patientID);
			var executors = new List<InsertScopeCommandExecutor>();
			foreach (var group in groups)
			{
				executors.Add(new InsertScopeCommandExecutor(dc, patientID, group, scopeFields));
			}
			return executors.OfType<ScopeCommandExecutor>().ToList();
		}

		private static IList<FieldGroupID> GetNestGroups(FieldGroupID fieldGroupID)
		{
			IList<FieldGroupID> groups = new List<FieldGroupID>();
			// FamilyHistory nests FamilyHistoryCondition and CarePlan nests goal, health concern
			// and treatment. Every other group gets an empty list.
			if (fieldGroupID.ID == (int)FieldGroupID.FamilyHistory)
			{
				groups.Add(FieldGroupID.FamilyHistoryCondition);
			}
			else if (fieldGroupID.ID == (int)FieldGroupID.CarePlan)
			{
				groups.Add(FieldGroupID.CarePlanGoal);
				groups.Add(FieldGroupID.CarePlanHealthConcern);
				groups.Add(FieldGroupID.CarePlanTreatment);
			}
			return groups;
		}
	}
}
