/*
 * Provides a text editor that holds a whole hour of the day. It shows the hour as masked text such
 * as "3 PM", and an Hour property converts between that text and an integer from 1 to 24. Setting
 * Hour formats the edit value; reading it takes the hour of a DateTime value or parses the text
 * back. The repository item fixes a DateTime mask and a maximum length, and registers the editor
 * name so the editor can be created by that name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace WinApp.Editors.Controls
{
    public class HourTextEdit : TextEdit
    {
        static HourTextEdit()
        {
            RepositoryItemHourTextEdit.Register();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemHourTextEdit Properties
        {
            get { return base.Properties as RepositoryItemHourTextEdit; }
        }

        public override string EditorTypeName
        {
            get
            {
                return "HourTextEdit";
            }
        }

        public static readonly string Edit_Mask = "hh:t";

        public int? Hour
        {
            get { return GetHour(); }
            set { SetHour(value); }
        }

        private void SetHour(int? hour)
        {
            // Null and 0 both clear the editor, so reading Hour back afterwards gives null rather
            // than 0.
            if (!hour.HasValue || hour == 0) { this.EditValue = null; return; }

            if (hour < 0 || hour > 24) throw new ArgumentOutOfRangeException("hour", "Hour should be between 0-24." );

            // Values 1 to 11 are AM and 12 to 23 are PM, e.g. 15 gives "3 PM" and 12 gives "12
            // PM"; 24 is midnight and gives "12 AM".
            if (hour < 12) this.EditValue = $"{hour} AM";
            else if (hour == 12) this.EditValue = "12 PM";
            else if (hour == 24) this.EditValue = "12 AM";
            else this.EditValue = $"{hour - 12} PM";
        }

        private int? GetHour()
        {
            if (this.EditValue == null) return null;
            // A DateTime value yields its Hour, where midnight is 0 rather than 24.
            if (this.EditValue is DateTime) return ((DateTime) this.EditValue).Hour;

            // The text splits into a number and a designator. For example, "3 PM" gives 15, "12
            // PM" gives 12 and "12 AM" gives 24, which matches what SetHour writes.
            string[] rtn = this.EditValue.ToString().Split(' ');
            int hour = int.Parse(rtn[0]);
            if (rtn[1] == "PM") return hour == 12 ? 12 : hour + 12;
            else return hour == 12 ? 24 : hour;
        }
    }

    [UserRepositoryItem("Register")]
    public class RepositoryItemHourTextEdit : RepositoryItemTextEdit
    {
        public RepositoryItemHourTextEdit() : base()
        {
            MaxLength = 10;
        }
       

        static RepositoryItemHourTextEdit()
        {
            RepositoryItemHourTextEdit.Register();
        }

        public override MaskProperties Mask
        {
            get
            {
                // Each read builds a fresh mask from the fixed edit mask, so these settings apply
                // whenever Mask is read.
                return new MaskProperties { EditMask = HourTextEdit.Edit_Mask, MaskType = MaskType.DateTime, SaveLiteral = false, UseMaskAsDisplayFormat = true };
            }
        }

        public override string EditorTypeName
        {
            get
            {
                return EditorName;
            }
        }
        
        public const string EditorName = "HourTextEdit";
        public static void Register()
        {
            // Registers the editor with the standard text edit view info and painter.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(HourTextEdit), typeof(RepositoryItemHourTextEdit), typeof(TextEditViewInfo), new TextEditPainter(), true, (Image)null));
        }
    }
}
