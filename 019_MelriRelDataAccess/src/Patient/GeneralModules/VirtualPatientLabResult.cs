// A lab result as edited and imported: the report header shared by a group, and each observation with its children.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.GeneralModules.DataAccess.Entities;

namespace MelriRel.DataAccess.BizEntities
{
    /// <summary>
    /// Report-level fields that all observations in one lab report group share; an import builds
    /// one from the first result, and PatientLabResult.CopyFrom(header) writes it onto each saved
    /// row.
    /// </summary>
    public class VirtualPatientLabResultHeader
    {
        public Guid GroupID { get; set; }
        public DateTime? ObservedDate { get; set; }
        public DateTime? ReportedDate { get; set; }
        public int? LabFacilityID { get; set; }
        public int? OrderingProviderID { get; set; }
        public string MedicalDirector { get; set; }
        public string Comments { get; set; }

        public void CopyFromPatientLabResult(IGetSequenceNumber dc, PatientLabResult labResult, IList<LabName> labNames)
        {
            GroupID = labResult.GroupID;
            ObservedDate = labResult.ObservedDate;
            ReportedDate = labResult.ReportedDate;
            LabFacilityID = labResult.LabFacilityID;
            OrderingProviderID = labResult.OrderingProviderID;
            MedicalDirector = labResult.MedicalDirector;
            Comments = labResult.Comments;
        }
    }

    /// <summary>
    /// One observation with its child observations, mirroring a saved PatientLabResult and its
    /// PatientLabResults; through the header it also carries its own dates and comments.
    /// </summary>
    public class VirtualPatientLabResult : VirtualPatientLabResultHeader
    {
        public int ID { get; set; }
        public int? LabNameID { get; set; }
        public string LabNameText { get; set; }
        public bool LabIsNumeric { get; set; }
        public string Value { get; set; }
        public string Unit { get; set; }
        public string Range { get; set; }
        public string Flag { get; set; }
        public int LabResultType { get; set; }
        public bool FromHL7 { get; set; }
        public Guid? HL7FileGroupID { get; set; }
        public Multimedia HL7Multimedia { get; set; }
        /// <summary>
        /// Starts empty so SetHL7FileGroupID and SetFromHL7 work on a new row;
        /// CopyFromPatientLabResult replaces the whole list.
        /// </summary>
        public List<VirtualPatientLabResult> Children { get; set; } = new List<VirtualPatientLabResult>();

        // How the PDF a lab sent in its HL7 message is shown among the patient's files: the lab and the observation day.
        public string HL7FileDisplayName
        {
            get
            {
                // A blank or whitespace-only lab name falls back to the fixed text "Lab result";
                // otherwise surrounding spaces are trimmed.
                string name = string.IsNullOrWhiteSpace(LabNameText) ? "Lab result" : LabNameText.Trim();
                // The observed date is added as month/day/year only when present; with no date the
                // name stands alone.
                return ObservedDate.HasValue ? name + " " + ObservedDate.Value.ToString("MM/dd/yyyy") : name;
            }
        }

        public string GetPDFFileName()
        {
            var invalid = System.IO.Path.GetInvalidFileNameChars();
            // Each character the platform forbids in file names, and '/', becomes '-', then ".pdf"
            // is appended; for example a lab named CBC with an observed date gives CBC, a space,
            // the date with dashes in place of slashes, and .pdf.
            return new string(HL7FileDisplayName.Select(c => invalid.Contains(c) || c == '/' ? '-' : c).ToArray()) + ".pdf";
        }

        public void SetHL7FileGroupID(Guid fileGroupID)
        {
            HL7FileGroupID = fileGroupID;
            // Only direct children are stamped; grandchildren keep their own value, and SetFromHL7
            // works the same way.
            Children.ForEach(x => x.HL7FileGroupID = fileGroupID);
        }

        public void SetFromHL7(bool fromHL7)
        {
            FromHL7 = fromHL7;
            Children.ForEach(x => x.FromHL7 = fromHL7);
        }

        // An HL7 encapsulated PDF in the value ("...^PDF^Base64^<data>").
        public bool ContainsHL7PDF(out string base64pdf)
        {
            // Uses the same PatientLabResult.TryGetPDF test as the import filter, so both agree on
            // what counts as a PDF.
            return PatientLabResult.TryGetPDF(Value, out base64pdf);
        }

        /// <summary>
        /// This hides rather than overrides the header version, so a call through a
        /// VirtualPatientLabResultHeader reference copies only the report fields.
        /// </summary>
        public void CopyFromPatientLabResult(IGetSequenceNumber dc, PatientLabResult labResult, IList<LabName> labNames)
        {
            base.CopyFromPatientLabResult(dc, labResult, labNames);
            ID = labResult.ID;
            LabNameID = labResult.LabNameID;
            // A null list or an ID not in it leaves LabNameText null and LabIsNumeric false, while
            // LabNameID still keeps the entity's ID.
            LabName labName = labNames?.FirstOrDefault(x => x.ID == labResult.LabNameID);
            LabNameText = labName?.Name;
            LabIsNumeric = labName != null && labName.IsNumeric;
            Value = labResult.Value;
            Unit = labResult.Unit;
            Range = labResult.Range;
            Flag = labResult.Flag;
            LabResultType = labResult.LabResultType;
            FromHL7 = labResult.FromHL7;
            HL7FileGroupID = labResult.HL7FileGroupID;
            // Rebuilt recursively from the non-deleted child rows with the same context and names,
            // so the whole tree below is copied and any earlier list is dropped.
            Children = labResult.PatientLabResults.Where(x => !x.IsDeleted).Select(x =>
            {
                var child = new VirtualPatientLabResult();
                child.CopyFromPatientLabResult(dc, x, labNames);
                return child;
            }).ToList();
        }

        // The saved group as rows with their children.
        public static IList<VirtualPatientLabResult> GetHierarchicalList(IGetSequenceNumber dc, GroupIDLabType groupIDLabType)
        {
            // A null argument or a null GroupID gives an empty list.
            if (groupIDLabType?.GroupID == null)
            {
                return new List<VirtualPatientLabResult>();
            }
            Guid groupID = groupIDLabType.GroupID.Value;
            // Lab names are loaded once and shared by every row and child mapped below.
            var labNames = dc.GetEntities<LabName>().ToList();
            // Only top-level rows of the group are taken, and a null LabResultType takes every
            // type; the rows are listed before the Select, so the recursive mapping runs on loaded
            // entities.
            return dc.GetEntities<PatientLabResult>()
                .Where(x => x.GroupID == groupID && x.ParentID == null && !x.IsDeleted
                    && (groupIDLabType.LabResultType == null || x.LabResultType == groupIDLabType.LabResultType.Value))
                .ToList()
                .Select(x =>
                {
                    var item = new VirtualPatientLabResult();
                    item.CopyFromPatientLabResult(dc, x, labNames);
                    return item;
                }).ToList();
        }
    }
}

namespace MelriRel.DataAccess.Entities
{
    using MelriRel.DataAccess.BizEntities;

    public partial class PatientLabResult
    {
        /// <summary>
        /// GroupID and Comments are left unchanged here; Comments is set by the overload below.
        /// </summary>
        public void CopyFrom(VirtualPatientLabResultHeader header)
        {
            ObservedDate = header.ObservedDate;
            ReportedDate = header.ReportedDate;
            LabFacilityID = header.LabFacilityID;
            OrderingProviderID = header.OrderingProviderID;
            MedicalDirector = header.MedicalDirector;
        }

        // Takes the observation's values, and the report's where the observation has none.
        public void CopyFrom(VirtualPatientLabResult source, VirtualPatientLabResultHeader header, IGetSequenceNumber dc)
        {
            // Report values go in first so the observation's own dates, written next, win when
            // present; an observation with no ObservedDate keeps the report's.
            CopyFrom(header);
            if (source.ObservedDate.HasValue) ObservedDate = source.ObservedDate;
            if (source.ReportedDate.HasValue) ReportedDate = source.ReportedDate;
            LabNameID = source.LabNameID;
            Value = source.Value;
            Unit = source.Unit;
            Range = source.Range;
            Flag = source.Flag;
            // A null comment takes the report's; any non-null comment, even a blank one, is kept.
            Comments = source.Comments ?? header.Comments;
            FromHL7 = source.FromHL7;
            HL7FileGroupID = source.HL7FileGroupID;
            // The type is written only for a saved row (ID above zero) or a non-zero type; a new
            // row with type 0 keeps the entity's existing LabResultType.
            if (source.ID > 0 || source.LabResultType != 0)
            {
                LabResultType = source.LabResultType;
            }
        }
    }
}

namespace MelriRel.DataAccess.HL7
{
    using MelriRel.DataAccess.BizEntities;
    using WinApp.DataHelpers;

    public static class PatientLabResultHL7ImportExtensions
    {
        public static VirtualPatientLabResultHeader CreateLabResultHeader(this IList<PatientLabResult> labResults, IDataContextWrapper dc, IList<LabName> activeLabNames)
        {
            var header = new VirtualPatientLabResultHeader();
            // An empty list gives a header with no fields set.
            PatientLabResult first = labResults.FirstOrDefault();
            if (first != null)
            {
                header.CopyFromPatientLabResult(dc, first, activeLabNames);
            }
            return header;
        }

        // The results the import keeps: those naming a known lab, and (unless a lab name is required) those carrying a PDF.
        public static IList<VirtualPatientLabResult> CreateValidatedLabResults(this IList<PatientLabResult> labResults, IDataContextWrapper dc, MessageTraverse traverse,
            IList<LabName> activeLabNames, bool mustHaveLabNameIfNotPDF)
        {
            var result = new List<VirtualPatientLabResult>();
            foreach (var labResult in labResults)
            {
                bool hasPDF = PatientLabResult.TryGetPDF(labResult.Value, out _);
                // A result is kept when its lab name was set in the HL7, or when it carries a PDF
                // and the flag is false; with the flag true, only named results are kept, PDF or
                // not.
                if (!labResult.LabNameSetInHL7 && !(hasPDF && !mustHaveLabNameIfNotPDF))
                {
                    continue;
                }
                var item = new VirtualPatientLabResult();
                item.CopyFromPatientLabResult(dc, labResult, activeLabNames);
                // With the flag true, direct children without a LabNameID are dropped;
                // grandchildren are not filtered.
                item.Children = item.Children.Where(c => c.LabNameID.HasValue || !mustHaveLabNameIfNotPDF).ToList();
                result.Add(item);
            }
            return result;
        }
    }
}
