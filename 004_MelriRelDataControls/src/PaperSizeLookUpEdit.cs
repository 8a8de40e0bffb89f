/*
 * Offers the PaperKind enum names as a look-up list, leaving out the Japan and Prc sizes.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class PaperSizeLookUpEdit : BaseLookUpEdit
    {
        #region ddl

        /// <summary>
        /// Static, yet rebuilt by every constructor, so all instances share whichever list was
        /// built last.
        /// </summary>
        private static List<NameCode> _ds;

        public PaperSizeLookUpEdit()
        {
            _ds = new List<NameCode>();

            foreach (var o in Enum.GetValues(typeof(PaperKind)))
            {
                var s = o.ToString();
                // The code and the display name are both the enum member's name.
                if (!s.Contains("Japan") && !s.Contains("Prc"))
                    _ds.Add(new NameCode {Code = s, Name = s});
            }
        }

        protected override void BindDataSourceCore()
        {
            // Overrides the base binding to use Code as the value member and Name as the display
            // member.
            this.BindDDL(_ds, "Code", "Name");
        }

        #endregion ddl

        #region Overrides of BaseLookUpEdit

        protected override string Caption
        {
            get { return "Paper size"; }
        }

        #endregion
    }
}
