/*
 * Fills a lookup editor with patient code entries from PatientCodeList under the caption "Patient
 * Group1". Each entry is reduced to an ID and name pair, and the list is sorted by name.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess.Entities;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class PatientCodeLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            get {

                // OrderBy is stable, so entries with equal names keep the order GetList returned
                // them in; a new list is built on each read.
                return

                                            PatientCodeList.GetList()
                                            .Select(c => new IDName() {
                                                ID = c.ID,
                                                Name = c.Name
                                            })
                                            .OrderBy(c => c.Name)
                                            .ToList()
                ;

            }
        }

        protected override string Caption
        {
            get { return "Patient Group1"; }
        }


    }
}
