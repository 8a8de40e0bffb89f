/*
 * A toolbar panel for picking a scan source from a TwainSourceComboBox, with a red warning label
 * shown when the list is empty or nothing is selected. Callers subscribe to SelectedIndexChanged
 * and call Initialize with the TWAIN and camera manager wrappers and the saved ScanSetting. They
 * then call DoValidation before PopulateSetting writes the chosen index back. Scanner and camera
 * queries and the camera lookup pass straight to the combo box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dynamsoft.UVC;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class SourcePanel : ToolbarBase
    {
        private Label lbSelectSource;
        private TwainSourceComboBox cbxSource;
        private Label lbUnknowSource;

        /// <summary>
        /// Subscribers are attached to the combo box's own event, so the sender they receive is the
        /// combo box, not this panel.
        /// </summary>
        public event EventHandler SelectedIndexChanged
        {
            add { cbxSource.SelectedIndexChanged += value; }
            remove { cbxSource.SelectedIndexChanged -= value; }
        }

        /// <summary>
        /// Returns -1 when nothing is selected, which DoValidation treats as no scanner.
        /// </summary>
        public short SelectedIndex { get { return (short)cbxSource.SelectedIndex; } }

        public SourcePanel()
        {
            InitializeComponent();

            lbUnknowSource.Visible = false;

            // Subscribed in the constructor, before Initialize can run, so a selection made while
            // the combo is filled already updates the warning label.
            cbxSource.SelectedIndexChanged += cbxSource_SelectedIndexChanged;
        }
        public void Initialize(ITwainManagerWrap twainManager, ICameraManagerWrap cameraManager, ScanSetting setting)
        {
            cbxSource.Initialize(twainManager, cameraManager, setting);

            // An empty list leaves nothing selected, so the warning is shown here; when there are
            // items, the label follows the selection handler.
            if (cbxSource.Items.Count == 0)
            {
                lbUnknowSource.Visible = true;
            }
        }

        private void cbxSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The warning is visible exactly when the combo has no selection.
            lbUnknowSource.Visible = (cbxSource.SelectedIndex == -1);
        }

        public bool IsScannerSelected(ITwainManagerWrap twainManager)
        {
            return cbxSource.IsScannerSelected(twainManager);
        }
        public bool IsCameraSelected(ITwainManagerWrap twainManager)
        {
            return cbxSource.IsCameraSelected(twainManager);
        }

        public bool DoValidation()
        {
            // Fails only for index -1; on failure it shows a message box and returns false.
            if (SelectedIndex < 0)
            {
                Messager.ShowOk(this, "There is no scanner detected!\n Please ensure that at least one (virtual) scanner is installed.");
                return false;
            }

            return true;
        }

        public void PopulateSetting(ScanSetting setting)
        {
            // Stores the list position, not a name, so the value identifies the same source only
            // while the list order stays the same.
            setting.ResourceType = SelectedIndex;
        }

        /// <summary>
        /// Get Camera from ComboBox Source or from Device Manager
        /// </summary>
        public Camera GetCamera(ICameraManagerWrap cameraManager, short twainManagerSourceCount)
        {
            return cbxSource.GetCamera(cameraManager, twainManagerSourceCount);
        }

        #region VS Generated Code

        /// <summary>
        /// Designer layout: the label above, the drop-down-only source list below it, and the red
        /// warning label, hidden at first, under the list.
        /// </summary>
        private void InitializeComponent()
        {
            lbSelectSource = new Label();
            cbxSource = new TwainSourceComboBox();
            lbUnknowSource = new Label();
            SuspendLayout();
            // 
            // lbSelectSource
            // 
            lbSelectSource.AutoSize = true;
            lbSelectSource.Location = new Point(9, 5);
            lbSelectSource.Name = "lbSelectSource";
            lbSelectSource.Size = new Size(79, 13);
            lbSelectSource.TabIndex = 85;
            lbSelectSource.Text = "Select Source :";
            // 
            // cbxSource
            // 
            cbxSource.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxSource.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cbxSource.FormattingEnabled = true;
            cbxSource.Location = new Point(12, 21);
            cbxSource.Name = "cbxSource";
            cbxSource.Size = new Size(186, 22);
            cbxSource.TabIndex = 86;
            // 
            // lbUnknowSource
            // 
            lbUnknowSource.AutoSize = true;
            lbUnknowSource.ForeColor = Color.Red;
            lbUnknowSource.Location = new Point(17, 52);
            lbUnknowSource.Name = "lbUnknowSource";
            lbUnknowSource.Size = new Size(112, 13);
            lbUnknowSource.TabIndex = 88;
            lbUnknowSource.Text = "It's an unknow source";
            lbUnknowSource.Visible = false;
            // 
            // SourcePanel
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lbUnknowSource);
            Controls.Add(lbSelectSource);
            Controls.Add(cbxSource);
            Name = "SourcePanel";
            Size = new Size(206, 70);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
