/*
 * Lookup editor that offers the DrFirst user types from their constant list, under the caption
 * "User Type".
 */
using System;
using System.Collections.Generic;
using WinApp.Editors.Controls;
using WinApp.Objects;
using MelriRel.DataAccess.DrFirstTool;

namespace MelriRel.DataControls
{
    public class DrFirstUserTypeLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource => DrFirstConstantList.UserTypeList;
        protected override string Caption => "User Type";
    }
}
