/*
 * Implements a composite duration editor. DurationEdit hosts a DurationUserControl and keeps its
 * own EditValue in step with it in both directions, and it forwards Tab keys to the hosting
 * container. The view-info and painter classes draw the editor when the user control is not
 * showing. RepositoryItemDurationEdit formats stored values such as a number and a unit into
 * display text through DurationUserControlHelper. That helper also supplies the unit lists for the
 * drop-down and maps typed abbreviations to unit keys. All of these are tied together by
 * registering under the editor name "MelriRelDurationEdit".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using WinApp.Editors.Controls;
using System.ComponentModel;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Drawing.ToolboxBitmap(typeof(DurationEdit), "DurationEdit.bmp")]
    public class DurationEdit : BaseCompositeEdit
    {
        #region [Construction]

        public DurationEdit()
        {
            // Marks the editor as a container so the hosted user control's inner editors can hold
            // focus.
            SetStyle(ControlStyles.ContainerControl, true);
            // Builds and attaches the inner user control. The virtual factory it calls runs before
            // a subclass constructor body, so an override must not rely on that subclass's
            // instance fields.
            CreateUserControl();
        }
        static DurationEdit()
        {
            Register();
        }
        public static void Register()
        {
            // Links the view info, the painter and the repository item under the same name that
            // EditorTypeName returns on both the control and the item.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("MelriRelDurationEdit",
                typeof(DurationEdit), typeof(RepositoryItemDurationEdit),
                typeof(DurationEditViewInfo), new DurationEditPainter(),
                true, null, null));
        }

        #endregion

        #region [Properties]

        public DurationUserControl UserControl
        {
            get { return _userControl as DurationUserControl; }
        }

        #endregion

        #region [Override BaseCompositeEdit]

        #region [UI Creation]
        //============= UI Creation Start =============
        protected sealed override void CreateUserControl()
        {
            // Recreating drops the previous instance first, so only one user control is ever
            // hosted.
            if (UserControl != null) DestroyUserControl();
            _userControl = CreateDurationUserControlInstance();
            UserControl.InputEditValueChanged += userControlInputEditValueChanged;
            UserControl.LookUpEditKeyDown += userControl_LookUpEditKeyDown;
            UserControl.NumberEditKeyDown += userControl_NumberEditKeyDown;
            Controls.Add(UserControl);
        }
        /// <summary>
        /// Override point for subclasses to offer a different unit set. The default offers years,
        /// months, days, weeks and hours.
        /// </summary>
        protected virtual DurationUserControl CreateDurationUserControlInstance()
        {
            return new DurationUserControl(DurationDropDownTypes.Y_M_WK_D_H);
        }
        protected override void DestroyUserControl()
        {
            if (UserControl == null) return;
            UserControl.Dispose();
            _userControl = null;
        }
        //============= UI Creation End =============
        #endregion

        #region [Core Properties]

        [Description("Gets an object containing this editor's settings.")]
        [Category("Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemDurationEdit Properties
        {
            get { return base.Properties as RepositoryItemDurationEdit; }
        }

        [Browsable(false)]
        public override string EditorTypeName
        {
            get { return "MelriRelDurationEdit"; }
        }

        #endregion

        #region [Edit Value]

        public override object EditValue
        {
            set
            {
                // The user control is updated before the base value, so anything reacting to the
                // change event can read a consistent inner state.
                this.UserControl.EditValue = value;
                base.EditValue = value;
                OnEditValueChanged();
            }
        }

        public override string Text
        {
            set
            {
                base.Text = value;
                // Lets the user control parse the text. The stored value is then taken back from
                // the user control, so it holds the parsed form rather than the raw string.
                // Writing base.EditValue skips the overridden setter and avoids a second push into
                // the user control.
                this.UserControl.EditValue = value;
                base.EditValue = this.UserControl.EditValue;
            }
        }

        protected void userControl_NumberEditKeyDown(object sender, KeyEventArgs e)
        {
            // Tab is handed to the hosting container, for example a grid, so focus moves on from
            // the inner number editor. Every key then goes through the base null-input key
            // handling.
            if (e.KeyCode == Keys.Tab)
            {
                this.EditorContainer.OnEditorKeyDown(e);
            }
            base.OnEditorKeyDownProcessNullInputKeys(e);
        }

        protected void userControl_LookUpEditKeyDown(object sender, KeyEventArgs e)
        {
            // Same handling as the number editor: Tab goes to the container, then null-input key
            // handling applies.
            if (e.KeyCode == Keys.Tab)
            {
                this.EditorContainer.OnEditorKeyDown(e);
            }
            base.OnEditorKeyDownProcessNullInputKeys(e);
        }

        /// <summary>
        /// Synchronize the edit value of the control to its active user control part
        /// </summary>
        protected virtual void userControlInputEditValueChanged(object sender, EventArgs e)
        {
            // Writes base.EditValue rather than this.EditValue, because the override would push
            // the value back into the user control that just raised the change.
            base.EditValue = this.UserControl.EditValue;
            OnEditValueChanged();
        }

        #endregion

        #endregion
    }

    public class DurationEditViewInfo : BaseUserControlEditViewInfo
    {
        public DurationEditViewInfo(RepositoryItem item) : base(item) { }

        public new RepositoryItemDurationEdit Item { get { return base.Item as RepositoryItemDurationEdit; } }

        public new DurationEdit OwnerEdit { get { return base.OwnerEdit as DurationEdit; } }
    }
    public class DurationEditPainter : BaseUserControlPainter
    {
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            DurationEditViewInfo vi = info.ViewInfo as DurationEditViewInfo;
            // When content drawing is off, only the text box area is painted. Drawing continues to
            // the content and text only if an owner and user control both exist and the user
            // control is hidden.
            if (!vi.AllowDrawContent)
            {
                DrawTextBoxArea(info);
                if (vi.OwnerEdit == null || vi.OwnerEdit.UserControl == null || vi.OwnerEdit.UserControl.Visible)
                    return;
            }

            base.DrawContent(info);

            base.DrawText(info);
        }
    }

    public static class DurationUserControlHelper
    {
        /// <summary>
        /// Maps each unit key to its list of accepted abbreviations; GetUnitDisplayText searches
        /// these lists.
        /// </summary>
        private static readonly Dictionary<String, IList<String>> Dics = new Dictionary<string, IList<string>>();
        private const string Years = "years";
        private const string Months = "months";
        private const string Weeks = "weeks";
        private const string Days = "days";
        private const string Hours = "hours";
        private const string Minutes = "minutes";

        static DurationUserControlHelper()
        {
            Dics.Add(Years, ConstantList.YearAbbreviation);
            Dics.Add(Months, ConstantList.MonthAbbreviation);
            Dics.Add(Weeks, ConstantList.WeekAbbreviation);
            Dics.Add(Days, ConstantList.DayAbbreviation);
            Dics.Add(Hours, ConstantList.HourAbbreviation);
            Dics.Add(Minutes, ConstantList.MinuteAbbreviation);
        }

        #region [Edit Value to/from String]

        public static string[] ConvertToArray(object value)
        {
            // Collapses doubled spaces and splits on a space. Three spaces in a row still leave an
            // empty part, so "3   days" becomes three parts. A null value throws here, so callers
            // must check for null first, as GetDisplayText does.
            return value.ToString().Trim().Replace("  ", ' '.ToString()).Split(' ');
        }

        public static string GetDisplayText(object editValue)
        {
            if (editValue == null) return string.Empty;
            string[] evs = ConvertToArray(editValue);
            // Only values of the form number-then-unit are shown; any other part count gives empty
            // text.
            if (evs.Length != 2) return string.Empty;
            // The unit is resolved against the full unit list, not the editor's configured
            // drop-down type. An unrecognized unit gives an empty key, matches no item, and leaves
            // only the number shown.
            var item = GetAll().FirstOrDefault(c => c.Code == GetUnitDisplayText(evs[1]));
            StringBuilder sb = new StringBuilder();
            // Two spaces are written between the number and the unit name.
            sb.Append(evs[0]).Append(' ').Append(' ');
            // For a count of 1 the surrounding 's' characters are trimmed from the unit name. For
            // example, "1 days", with "days" in the day list, becomes "1  day", while "3 days"
            // stays "3  days".
            if (WinApp.DataHelpers.NumericHelper.GetInt(evs[0]) == 1)
                sb.Append((item == null ? string.Empty : item.Name).Trim(new[] { 's' }));
            else
                sb.Append(item == null ? string.Empty : item.Name);
            return sb.ToString();
        }
        #endregion

        #region [Drop Down Items]

        internal static List<WinApp.Objects.IDNameCode> GetList(DurationDropDownTypes type)
        {
            List<WinApp.Objects.IDNameCode> list = new List<WinApp.Objects.IDNameCode>();
            // Each case adds its units in the order written. DurationDropDownTypes.None and any
            // unlisted value give an empty list.
            switch (type)
            {
                case DurationDropDownTypes.None:
                    break;
                case DurationDropDownTypes.Y_M:
                    AddYears(list);
                    AddMonths(list);
                    break;
                case DurationDropDownTypes.Y_M_D:
                    AddYears(list);
                    AddMonths(list);
                    AddDays(list);
                    break;
                case DurationDropDownTypes.Y_M_WK_D:
                    AddYears(list);
                    AddMonths(list);
                    AddWeeks(list);
                    AddDays(list);
                    break;
                case DurationDropDownTypes.Y_M_WK_D_H:
                    AddYears(list);
                    AddMonths(list);
                    AddDays(list);
                    AddWeeks(list);
                    AddHours(list);
                    break;
                case DurationDropDownTypes.Y_M_WK_D_H_MIN:
                    AddYears(list);
                    AddMonths(list);
                    AddWeeks(list);
                    AddDays(list);
                    AddHours(list);
                    AddMinutes(list);
                    break;
            }
            return list;
        }

        internal static List<WinApp.Objects.IDNameCode> GetAll()
        {
            // The widest set, covering all six units, is used for lookups that must recognize any
            // unit.
            return GetList(DurationDropDownTypes.Y_M_WK_D_H_MIN);
        }

        private static void AddYears(List<WinApp.Objects.IDNameCode> list)
        {
            list.Add(new WinApp.Objects.IDNameCode() { Code = Years, Name = Years });
        }

        private static void AddMonths(List<WinApp.Objects.IDNameCode> list)
        {
            list.Add(new WinApp.Objects.IDNameCode() { Code = Months, Name = Months });
        }

        private static void AddWeeks(List<WinApp.Objects.IDNameCode> list)
        {
            list.Add(new WinApp.Objects.IDNameCode() { Code = Weeks, Name = Weeks });
        }

        private static void AddDays(List<WinApp.Objects.IDNameCode> list)
        {
            list.Add(new WinApp.Objects.IDNameCode() { Code = Days, Name = Days });
        }

        private static void AddHours(List<WinApp.Objects.IDNameCode> list)
        {
            list.Add(new WinApp.Objects.IDNameCode() { Code = Hours, Name = Hours });
        }

        private static void AddMinutes(List<WinApp.Objects.IDNameCode> list)
        {
            list.Add(new WinApp.Objects.IDNameCode() { Code = Minutes, Name = Minutes });
        }

        #endregion

        public static string GetUnitDisplayText(string srcText)
        {
            // Input is trimmed and lowercased before the search. The result is the key of a list
            // that contains it, or an empty string if no list does.
            var text = srcText.Trim().ToLower();
            foreach (var item in Dics)
            {
                if (item.Value.Contains(text)) return item.Key;
            }
            return String.Empty;
        }
    }

    public class RepositoryItemDurationEdit : RepositoryItemBaseUserControlEdit
    {
        #region [Construction]
        static RepositoryItemDurationEdit()
        {
            DurationEdit.Register();
        }
        public RepositoryItemDurationEdit() { }
        #endregion

        #region [Core Properties]

        [Browsable(false)]
        public DurationEdit OwnerEdit
        {
            get { return base.OwnerEdit as DurationEdit; }
        }

        [Browsable(false)]
        public override string EditorTypeName
        {
            get { return "MelriRelDurationEdit"; }
        }
        /// <summary>
        /// For Compatible
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Obsolete]
        public new RepositoryItemDurationEdit Properties { get { return this; } }
        #endregion

        protected override void RaiseCustomDisplayText(DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // Null values show NullText when it is set, otherwise the base null edit text. Other
            // values are formatted by the duration helper.
            if (IsNullValue(e.Value))
            {
                if (!string.IsNullOrEmpty(NullText))
                    e.DisplayText = NullText;
                else
                    e.DisplayText = GetNullEditText();
            }
            else e.DisplayText = DurationUserControlHelper.GetDisplayText(e.Value);
            // Base is called after DisplayText has been set, so event subscribers receive the
            // computed text and may replace it.
            base.RaiseCustomDisplayText(e);
        }
    }
}
