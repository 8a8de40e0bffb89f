// Rows of the clinical-assessment data set: assessments, their review-of-systems answers, and the
// positive/negative/other tables built from them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.BussinessManager.ListData
{
    /// <summary>
    /// One grid row per assessment, filled by GetList from the entity's own columns.
    /// </summary>
    public class PatientClinicalAssessmentList
    {
        public int ID { get; set; }
        public DateTime? AssessmentDate { get; set; }
        public string Comments { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }

        // The patient's assessments that are not deleted, newest first.
        public static IList<PatientClinicalAssessmentList> GetList(IDataContextWrapper dc, int patientID)
        {
            // The projection runs inside the query, so only these five columns are read and ToList
            // returns detached row objects rather than entities.
            return dc.GetEntities<PatientClinicalAssessment>()
                .Where(x => x.PatientID == patientID && !x.IsDeleted)
                .OrderByDescending(x => x.AssessmentDate)
                .Select(x => new PatientClinicalAssessmentList
                {
                    ID = x.ID,
                    AssessmentDate = x.AssessmentDate,
                    Comments = x.Comments,
                    CreatedBy = x.CreatedBy,
                    CreatedDate = x.CreatedDate
                }).ToList();
        }
    }

    /// <summary>
    /// One answer row per assessment attribute, read from the vPatientClinicalAssessmentSystem
    /// view. TabTypeID says which review type the answer belongs to, and ReviewSystemDataTable
    /// filters on it.
    /// </summary>
    public class PatientClinicalAssessmentSystemList
    {
        public int ID { get; set; }
        public int PatientClinicalAssessmentID { get; set; }
        public int? RowID { get; set; }
        public int TabTypeID { get; set; }
        public int? ClinicalAssessmentSystemID { get; set; }
        public string SystemName { get; set; }
        public string AttributeName { get; set; }
        public string AttributeDescription { get; set; }
        public int FieldDateTypeID { get; set; }
        /// <summary>
        /// The answer as stored text; FieldDateTypeID travels with it unchanged.
        /// </summary>
        public string Data { get; set; }
        public string Note { get; set; }

        // The answers of the patient's assessments that are not deleted.
        public static IList<PatientClinicalAssessmentSystemList> GetList(IDataContextWrapper dc, int patientID)
        {
            // No ordering is applied, so rows keep whatever order the view returns.
            // ReviewSystemDataTable.CreateInstance adds them to its table in that order.
            return dc.GetEntities<vPatientClinicalAssessmentSystem>()
                .Where(x => x.PatientID == patientID && !x.IsDeleted)
                .Select(x => new PatientClinicalAssessmentSystemList
                {
                    ID = x.ID,
                    PatientClinicalAssessmentID = x.PatientClinicalAssessmentID,
                    RowID = x.RowID,
                    TabTypeID = x.TabTypeID,
                    ClinicalAssessmentSystemID = x.ClinicalAssessmentSystemID,
                    SystemName = x.SystemName,
                    AttributeName = x.AttributeName,
                    AttributeDescription = x.AttributeDescription,
                    FieldDateTypeID = x.FieldDateTypeID,
                    Data = x.Data,
                    Note = x.Note
                }).ToList();
        }
    }

    /// <summary>
    /// A flat name, value and description tagged with its review type.
    /// </summary>
    public class PositiveNegativeOtherList
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
        public ReviewSystemType Type { get; set; }
    }

    // The answers of one review type (positive, negative, other), linked to their system row by ParentID.
    public static class ReviewSystemDataTable
    {
        // Null when no answer has this type.
        public static DataTable CreateInstance(IList<PatientClinicalAssessmentSystemList> systems, ReviewSystemType type)
        {
            // A row belongs to the table when its TabTypeID equals the enum member's integer
            // value. For a type whose value is 2, only rows with TabTypeID 2 are kept.
            var rows = systems.Where(x => x.TabTypeID == (int)type).ToList();
            // Callers get null, not an empty table, so they must check before adding the result to
            // a DataSet.
            if (rows.Count == 0)
                return null;
            // The table is named after the enum member, so each review type gets a different table
            // name and several can sit in one DataSet.
            var table = new DataTable(type.ToString());
            table.Columns.Add("ID", typeof(int));
            // ParentID receives each answer's PatientClinicalAssessmentID, which ties the answer
            // to its assessment.
            table.Columns.Add("ParentID", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Description", typeof(string));
            table.Columns.Add("Data", typeof(string));
            foreach (var row in rows)
            {
                // Values follow the column order declared above: ID, ParentID, then AttributeName
                // as Name, AttributeDescription as Description, and Data.
                table.Rows.Add(row.ID, row.PatientClinicalAssessmentID, row.AttributeName, row.AttributeDescription, row.Data);
            }
            return table;
        }
    }

    public static class ListDataExtensions
    {
        // One column per public readable property of a simple type (nullable ones allow DBNull).
        public static DataTable ConvertToDataTable<T>(this IEnumerable<T> items)
        {
            // The table takes the simple name of T, so a list of PatientClinicalAssessmentList
            // yields a table named PatientClinicalAssessmentList.
            var table = new DataTable(typeof(T).Name);
            // A property is kept when its type, after unwrapping Nullable, is simple; a DateTime?
            // counts as DateTime. This same filtered list fixes both the column order and the
            // value order of every row.
            var properties = TypeDescriptor.GetProperties(typeof(T)).Cast<PropertyDescriptor>()
                .Where(p => IsSimple(Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType)).ToList();
            foreach (var p in properties)
            {
                // Columns take the underlying type because a DataColumn cannot be typed
                // Nullable<T>; a DateTime? property becomes a DateTime column.
                table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            }
            foreach (var item in items)
            {
                // Values come out in property order, and null becomes DBNull.Value. For example,
                // an AssessmentDate of null stores DBNull in that column.
                table.Rows.Add(properties.Select(p => p.GetValue(item) ?? DBNull.Value).ToArray());
            }
            return table;
        }

        private static bool IsSimple(Type type)
        {
            // Primitives (int, bool, double and the like), enums, string, decimal, DateTime and
            // Guid count as simple. A property of any other type, such as TimeSpan or a list, gets
            // no column and no value.
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid);
        }
    }
}
