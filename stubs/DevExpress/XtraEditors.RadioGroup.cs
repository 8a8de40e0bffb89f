// Stands in for DevExpress (DevExpress.XtraEditors RadioGroup, ProgressBarControl settings, EditorButton's designer
// constructor): RadioGroup hosts one RadioButton per item.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class RadioGroup : BaseEdit
    {
        public event EventHandler SelectedIndexChanged;

        public override string EditorTypeName => "RadioGroup";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemRadioGroup(); }
        public new RepositoryItemRadioGroup Properties => base.Properties as RepositoryItemRadioGroup;

        public int SelectedIndex
        {
            get { return Properties.Items.FindIndex(i => Equals(i.Value, EditValue)); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            UpdateEditorFromValue();
        }

        protected override void UpdateEditorFromValue()
        {
            // Buttons are rebuilt only when the item count changes, in one row of equal widths
            // taken from the width at that moment, so a later resize or changed description keeps
            // the old layout here, unlike DevExpress, which lays out its items again.
            if (Controls.Count != Properties.Items.Count)
            {
                Controls.Clear();
                int width = Math.Max(1, Width / Math.Max(1, Properties.Items.Count));
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    int index = i;
                    var button = new RadioButton { Text = Properties.Items[i].Description, Left = i * width, Width = width, Height = Height };
                    button.CheckedChanged += (s, e) => { if (button.Checked && !IsUpdatingEditor) SetValueFromEditor(Properties.Items[index].Value); };
                    Controls.Add(button);
                }
            }
            int selected = SelectedIndex;
            for (int i = 0; i < Controls.Count; i++)
                ((RadioButton)Controls[i]).Checked = i == selected;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemProgressBar
    {
        public bool ShowTitle { get; set; }
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
    }
}

namespace DevExpress.XtraEditors
{
    public partial class ProgressBarControl
    {
        public event EventHandler PositionChanged;
        public override string EditorTypeName => "ProgressBarControl";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemProgressBar(); }
        public new RepositoryItemProgressBar Properties => base.Properties as RepositoryItemProgressBar;

        protected override void OnEditValueChanged()
        {
            if (Editor is ProgressBar p)
            {
                p.Minimum = Properties.Minimum;
                p.Maximum = Properties.Maximum;
            }
            base.OnEditValueChanged();
            PositionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public partial class EditorButton
    {
        /// <summary>
        /// The appearance, tool tip text is kept, but the appearance, superTip and
        /// enableImageTransparency arguments are dropped in this stub, while DevExpress keeps them
        /// on the button it builds.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image,
            KeyShortcut shortcut, SerializableAppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, toolTip)
        {
            Tag = tag;
        }
    }
}

namespace DevExpress.Utils
{
    public class SerializableAppearanceObject : AppearanceObject { }
}
