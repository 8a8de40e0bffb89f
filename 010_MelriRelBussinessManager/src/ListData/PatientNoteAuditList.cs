/*
 * Lists the audit entries of one patient note as rows of audit ID, the audit's CreatedDate and the
 * note's name.
 */
using System;
using System.Collections.Generic;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.ListData
{
    public class PatientNoteAuditList
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public DateTime DateModified { get; set; }

        public static List<PatientNoteAuditList> GetList(int patientNoteID)
        {
            DataContextWrapper dc = new DataContextWrapper(false);
            // The note is loaded once, so every row shows the note's current name. A null note
            // with existing audits would throw on note.Name.
            PatientNote note = PatientNoteDAO.GetSingle(dc, patientNoteID);

            var auditlist = PatientNoteAuditDAO.GetList(dc, patientNoteID);

            List<PatientNoteAuditList> list = new List<PatientNoteAuditList>();
            foreach (var item in auditlist)
            {
                PatientNoteAuditList model = new PatientNoteAuditList();
                model.DateModified = item.CreatedDate;
                model.Name = note.Name;
                model.ID = item.ID;
                list.Add(model);
            }
            return list;
        }
    }
}
