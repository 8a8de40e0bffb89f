/*
 * Builds a DataSet for one patient's clinical assessments. It holds a main table of assessments, a
 * table of system rows grouped by assessment and RowID, and one review table for each tab type,
 * linked by DataRelations. CreateInstance must keep its order of steps: the main table comes first
 * because the system table's relation reads the PatientClinicalAssessment property. The system
 * table comes before the review tables, whose relations hang off its ID column. AcceptChanges at
 * the end marks every row as unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.ListData
{
    public class PatientClinicalAssessmentDataSet : DataSet
    {
        #region Public Methods
        public DataTable PatientClinicalAssessment { get; private set; }

        /// <summary>
        /// Opens its own data context and loads the system rows once, then shares them between the
        /// system table and the review tables.
        /// </summary>
        public static PatientClinicalAssessmentDataSet CreateInstance(int patientID)
        {
            var dc = L.Get<IDataContextWrapperFactory>().Create();
            PatientClinicalAssessmentDataSet dataSet = new PatientClinicalAssessmentDataSet();
            dataSet.CreateMainDataTable(patientID, dc);
            IList<PatientClinicalAssessmentSystemList> systems = PatientClinicalAssessmentSystemList.GetList(dc, patientID);

            //For the System tree
            DataTable systemDataTable = dataSet.CreateSystemDataTableCore(systems, string.Empty);

            //For Positive, Nagetive, Others
            dataSet.CreateReviewSystemDataTable(systems, systemDataTable);

            dataSet.AcceptChanges();
            return dataSet;
        }
        #endregion

        #region Private Methods
        private IList<PatientClinicalAssessmentList> CreateMainDataTable(int patientID, IDataContextWrapper dc)
        {
            IList<PatientClinicalAssessmentList> mains = PatientClinicalAssessmentList.GetList(dc, patientID);
            DataTable dataTable = mains.ConvertToDataTable();
            // The name and the property set below are what CreateSystemDataTableCore relies on to
            // find the parent ID column.
            dataTable.TableName = "PatientClinicalAssessment";
            this.Tables.Add(dataTable);
            this.PatientClinicalAssessment = dataTable;
            return mains;
        }

        private void CreateReviewSystemDataTable(IList<PatientClinicalAssessmentSystemList> pcaSystems, DataTable systemDataTable)
        {
            // One table per distinct tab type, added in ascending type order; Distinct also keeps
            // relation names unique, since each name comes from the type.
            foreach (var tabType in pcaSystems.Select(x => x.TabTypeID).OrderBy(x => x).Distinct().ToList())
            {
                var dataTable = ReviewSystemDataTable.CreateInstance(pcaSystems, (ReviewSystemType)tabType);
                // A null table from ReviewSystemDataTable is skipped, and no relation is added for
                // that type.
                if (dataTable != null)
                {
                    this.Tables.Add(dataTable);

                    // Links the ID column of the system table to the ParentID column of the review
                    // table, so each review row nests under its system row.
                    System.Data.DataRelation relation = new DataRelation(((ReviewSystemType)tabType).ToString(),
                        systemDataTable.Columns["ID"],
                        dataTable.Columns["ParentID"]);
                    this.Relations.Add(relation);
                }
            }
        }
        /// <summary>
        /// Groups rows by assessment and RowID: rows (5,1), (5,1), (5,2) give two rows. Each row
        /// takes the Note of its group's first row, and SystemName holds that row's
        /// ClinicalAssessmentSystemID as text rather than a name.
        /// </summary>
        private DataTable CreateSystemDataTableCore(IList<PatientClinicalAssessmentSystemList> systems, string systemGuideName)
        {
            var dataTable = systems.GroupBy(x => new { x.PatientClinicalAssessmentID, x.RowID })
                                   .Select(g => new GroupPatientClinicalAssessmentSystemList
                                   {
                                       RowID = g.Key.RowID,
                                       PatientClinicalAssessmentID = g.Key.PatientClinicalAssessmentID,
                                       SystemName = g.FirstOrDefault()?.ClinicalAssessmentSystemID.ToString(),
                                       Note = g.FirstOrDefault()?.Note
                                   }).ToList().ConvertToDataTable();
            // A new GUID in N format gives every call a distinct table name, with the suffix
            // appended after it.
            dataTable.TableName = Guid.NewGuid().ToString("N") + systemGuideName;
            this.Tables.Add(dataTable);
            // The relation needs PatientClinicalAssessment to be set already, so
            // CreateMainDataTable must have run first.
            System.Data.DataRelation relation = new DataRelation("SystemRecord",
                PatientClinicalAssessment.Columns["ID"],
                dataTable.Columns["PatientClinicalAssessmentID"]);
            this.Relations.Add(relation);
            return dataTable;
        }

        #endregion

    }
}
