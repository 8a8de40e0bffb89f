/*
 * Holds shared editor name strings, helpers that register custom DevExpress editors, and a
 * keystroke filter for integer-only text boxes.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using System;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    public static class EditorHelper
    {
        public const string AgeCalculatorEdit = "AgeCalculatorEdit";
        public const string SmokingUnitComboBoxEdit = "SmokingUnitComboBoxEdit";
        public const string SmokingStatusLookUpEdit = "SmokingStatusLookUpEdit";
        public const string FamilyRelationshipLookUpEdit = "FamilyRelationshipLookUpEdit";
        public const string DurationEdit = "MelriRelDurationEdit";

        /// <summary>
        /// Registers a button-edit style editor under editorName, pairing the control type with its
        /// repository item type; RepositoryItemFileBrowseButtonEdit uses this.
        /// </summary>
        public static void RegisterEditor(string editorName, Type beType, Type riBeType)
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(editorName, beType, riBeType, typeof(DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo), new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true));
        }

        /// <summary>
        /// Works like RegisterEditor but uses the look-up view info, for editors built on look-up
        /// edits.
        /// </summary>
        public static void RegisterLookUpEditor(string editorName, Type lkpType, Type riLkpType)
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(editorName, lkpType, riLkpType, typeof(DevExpress.XtraEditors.ViewInfo.LookUpEditViewInfo), new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true));
        }

        public static void IntTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Check for Number input. ASCII value for 0 is 48; 9 = 57, BackSpace = 8
            if ((((int)e.KeyChar) < 48 || ((int)e.KeyChar) > 57))
            {
                // Any other key, such as '-' or '.', is marked handled so it never reaches the
                // text box; only digits and backspace pass through.
                if ((int)e.KeyChar != 8)
                    e.Handled = true;
            }
        }

    }
}
