/*
 * Provides a not-null lookup editor captioned Qualifier, whose options are the
 * PreviousQualifierTypes constants, each copied into a new IDName of ID and Name on every read of
 * DataSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    /// <summary>
	/// Type item Qualifier editor.
	/// </summary>
	public class QualifierLookUpEdit : BaseNotNullLookUpEdit
    {
        protected override List<WinApp.Objects.IDName> DataSource
        {
            get { return MelriRel.DataAccess.ConstantList.PreviousQualifierTypes.Select(x => new IDName(x.ID, x.Name)).ToList(); }
        }

        protected override string Caption
        {
            get { return "Qualifier"; }
        }
    }
}
