/*
 * Checks how SuperBillMgr picks billing lines from a patient's problems. Diagnosis codes and
 * procedure codes are drawn separately from the same list, filtered by problem type, creation day
 * and whether a code is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.Tools;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using Xunit;

namespace MelriRel.BussinessManager.Tests
{
    public class SuperBillTests
    {
        /// <summary>
        /// A procedure ID also attaches a ProcedureCode whose M1 is "25", so the test can see M1
        /// copied onto the bill line.
        /// </summary>
        private static PatientProblem Problem(int id, ProblemTypes type, DateTime created, int? diagnosisID, int? procedureID = null)
        {
            return new PatientProblem
            {
                ID = id, TypeID = (int)type, CreatedDate = created, PrimaryDiagnosisCodeID = diagnosisID, PrimaryProcedureCodeID = procedureID,
                PrimaryProcedureCode = procedureID.HasValue ? new ProcedureCode { ID = procedureID.Value, M1 = "25" } : null
            };
        }

        [Fact]
        public void BillTakesTodaysActiveChronicAndHistoricalProblemsWithCodes()
        {
            // Problem 3 was created ten minutes before today began, so it is left out of both
            // lists. Problem 4 has no diagnosis and adds only a procedure, and problem 2 has no
            // procedure and adds only a diagnosis.
            var problems = new List<PatientProblem>
            {
                Problem(1, ProblemTypes.Active, DateTime.Now, 10, 20),
                Problem(2, ProblemTypes.Chronic, DateTime.Now, 11),
                Problem(3, ProblemTypes.Active, DateTime.Today.AddMinutes(-10), 12, 21),
                Problem(4, ProblemTypes.Historical, DateTime.Now, null, 22),
            };

            var diagnoses = SuperBillMgr.Instance.GetSuperBillDiagnosisCodes(problems);
            var procedures = SuperBillMgr.Instance.GetSuperBillProcedureCode(problems);

            Assert.Equal(new[] { 10, 11 }, diagnoses.Select(x => x.DiagnosisCodeID));
            Assert.Equal(new[] { 1, 2 }, diagnoses.Select(x => x.PatientProblemID.Value));
            Assert.Equal(new[] { 20, 22 }, procedures.Select(x => x.CPTCodeID));
            Assert.All(procedures, x => Assert.Equal(1, x.Unit));
            Assert.Equal("25", procedures[0].M1);
        }
    }
}
