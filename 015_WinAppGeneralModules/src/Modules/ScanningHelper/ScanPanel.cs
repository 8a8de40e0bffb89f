using System;
using System.Linq;
using System.Windows.Forms;
using Dynamsoft.Core;
using DevExpress.XtraEditors;
using WinApp.DataHelpers;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class ScanPanel : ToolbarBase
    {
        #region ControlsDeclaration

        private GrayRadioButton rdbtnGray;
        private BWRadioButton rdbtnBW;
        private System.Windows.Forms.Label lbPixelType;
        private ColorRadioButton rdbtnColor;
        private PageSizeComboBox cbxPageSize;
        private ResolutionComboBox cbxResolution;
        private System.Windows.Forms.PictureBox picboxScan;
        private System.Windows.Forms.Label lbSelectPageSize;
        private System.Windows.Forms.Label lbResolution;
        private System.Windows.Forms.CheckBox chkShowUI;
        private System.Windows.Forms.CheckBox chkDuplex;
        private System.Windows.Forms.CheckBox chkADF;
        private System.Windows.Forms.Panel panelScan;
        #endregion

        public event EventHandler ScanClick
        {
            add { picboxScan.Click += value; }
            remove { picboxScan.Click -= value; }
        }

        public bool ShowUIChecked
        {
            get { return chkShowUI.Checked; }
        }

        public ScanPanel()
        {
            InitializeComponent();
            SubscribeMouseEvents(picboxScan);
            this.cbxResolution.Initialize();
            DisableControl(picboxScan);
            cbxPageSize.Initialize();
        }

        /// <summary>
        /// scanning setting should be verified before calling this method
        /// </summary>
        private void Populate(ITwainManagerWrap twainManager)
        {
            twainManager.IfShowUI               = chkShowUI.Checked;
            twainManager.IfFeederEnabled        = chkADF.Checked;
            twainManager.IfDuplexEnabled        = chkDuplex.Checked;
            twainManager.IfDisableSourceAfterAcquire = true; 

            var selectedPageSizeItem = cbxPageSize.SelectedItem as PageSizeInfo;
            if (selectedPageSizeItem != null)
            {
                twainManager.PageSize               = selectedPageSizeItem.Value;
            }

            // color
            var selectedRdbtn = this
                .FirstOrDefault<PixelTypeRadioButton>(x => x.Checked) ?? rdbtnColor;

            twainManager.PixelType = selectedRdbtn.PixelType;
            twainManager.BitDepth = selectedRdbtn.BitDepth;

            var resolution = NumericHelper.Get_Null_Int(cbxResolution.Text);

            if (resolution.HasValue)
            {
                twainManager.Resolution         = resolution.Value;
            }
        }

        /// <summary>
        /// copy the current options into the setting
        /// </summary>
        /// <param name="setting"></param>
        public void PopulateSetting(DataAccess.Entities.ScanSetting setting)
        {
            setting.ADF         = chkADF.Checked;
            setting.BW          = rdbtnBW.Checked;
            setting.ShowUI      = chkShowUI.Checked;
            setting.PageSize    = cbxPageSize.SelectedIndex;
            setting.Color       = rdbtnColor.Checked;
            setting.Gray        = rdbtnGray.Checked;
            setting.Duplex      = chkDuplex.Checked;
            setting.Resolution  = cbxResolution.SelectedIndex;
        }

        public void Initialize(ITwainManagerWrap twainManager, DataAccess.Entities.ScanSetting setting)
        {
            if (twainManager.SourceCount > 0)
            {
                chkShowUI.Enabled       = true;
                chkADF.Enabled          = true;
                chkDuplex.Enabled       = true;
                cbxResolution.Enabled   = true;
                rdbtnGray.Checked       = true;

                EnableControl(picboxScan);
            }

            cbxPageSize.SelectedIndex   = setting.PageSize;
            chkADF.Checked              = setting.ADF;
            chkShowUI.Checked           = setting.ShowUI;
            chkDuplex.Checked           = setting.Duplex;
            rdbtnBW.Checked             = setting.BW;
            rdbtnColor.Checked          = setting.Color;
            rdbtnGray.Checked           = setting.Gray;
            cbxResolution.SelectedIndex = setting.Resolution;
        }

        /// <summary>
        /// predicate if scanning setting is valid
        /// </summary>
        public bool DoValidation()
        {
            if (!picboxScan.Enabled)
            {
                return false;
            }

            picboxScan.Focus();

            return true;
        }

        /// <summary>
        /// disable scanning
        /// </summary>
        public void DisableButtons()
        {
            DisableControl(picboxScan);
        }

        /// <summary>
        /// enable controls
        /// </summary>
        public void EnableButtons()
        {
            EnableControl(picboxScan);
        }

        public void Scan(ITwainManagerWrap    twainManager,
                        short               sourceIndex,
                        Dynamsoft.TWAIN.Interface.IAcquireCallback acquireCallback, 
                        bool                isScanCancelled)
        {
            twainManager.SelectSourceByIndex(sourceIndex);

            if (!twainManager.OpenSource())
            {
                L.Get<IMessagerWrapper>().ShowWarning(this, "Can't open the selected scanner.");
                return;
            }

            Populate(twainManager);

            if (!twainManager.AcquireImage(acquireCallback)
                && !ShowUIChecked
                && !isScanCancelled)
            {
                L.Get<IMessagerWrapper>().ShowWarning(this, "Scanning pictures failed, please check ShowUI and verify config.");
            }
        }

        private void InitializeComponent()
        {
            panelScan = new System.Windows.Forms.Panel();
            rdbtnGray = new GrayRadioButton();
            chkShowUI = new System.Windows.Forms.CheckBox();
            cbxResolution = new ResolutionComboBox();
            rdbtnBW = new BWRadioButton();
            lbResolution = new System.Windows.Forms.Label();
            rdbtnColor = new ColorRadioButton();
            chkADF = new System.Windows.Forms.CheckBox();
            chkDuplex = new System.Windows.Forms.CheckBox();
            lbPixelType = new System.Windows.Forms.Label();
            lbSelectPageSize = new System.Windows.Forms.Label();
            cbxPageSize = new PageSizeComboBox();
            picboxScan = new System.Windows.Forms.PictureBox();
            panelScan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxScan)).BeginInit();
            this.SuspendLayout();
            // panelScan
            this.panelScan.Controls.Add(this.rdbtnGray);
            this.panelScan.Controls.Add(this.chkShowUI);
            this.panelScan.Controls.Add(this.cbxResolution);
            this.panelScan.Controls.Add(this.picboxScan);
            this.panelScan.Controls.Add(this.rdbtnBW);
            this.panelScan.Controls.Add(this.lbResolution);
            this.panelScan.Controls.Add(this.rdbtnColor);
            this.panelScan.Controls.Add(this.chkADF);
            this.panelScan.Controls.Add(this.chkDuplex);
            this.panelScan.Controls.Add(this.lbPixelType);
            this.panelScan.Location = new System.Drawing.Point(0, 47);
            this.panelScan.Name = "panelScan";
            this.panelScan.Size = new System.Drawing.Size(213, 152);
            this.panelScan.TabIndex = 85;
            // rdbtnGray
            this.rdbtnGray.AutoSize = true;
            this.rdbtnGray.Location = new System.Drawing.Point(87, 58);
            this.rdbtnGray.Name = "rdbtnGray";
            this.rdbtnGray.Size = new System.Drawing.Size(48, 17);
            this.rdbtnGray.TabIndex = 88;
            this.rdbtnGray.TabStop = true;
            this.rdbtnGray.Text = "Gray";
            this.rdbtnGray.UseVisualStyleBackColor = true;
            // chkShowUI
            this.chkShowUI.AutoSize = true;
            this.chkShowUI.Enabled = false;
            this.chkShowUI.Location = new System.Drawing.Point(17, 10);
            this.chkShowUI.Name = "chkShowUI";
            this.chkShowUI.Size = new System.Drawing.Size(66, 17);
            this.chkShowUI.TabIndex = 83;
            this.chkShowUI.Text = "Show UI";
            this.chkShowUI.UseVisualStyleBackColor = false;
            // cbxResolution
            this.cbxResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxResolution.Enabled = false;
            this.cbxResolution.FormattingEnabled = true;
            this.cbxResolution.Location = new System.Drawing.Point(85, 81);
            this.cbxResolution.Name = "cbxResolution";
            this.cbxResolution.Size = new System.Drawing.Size(112, 21);
            this.cbxResolution.TabIndex = 84;
            // rdbtnBW
            this.rdbtnBW.AutoSize = true;
            this.rdbtnBW.Location = new System.Drawing.Point(17, 58);
            this.rdbtnBW.Name = "rdbtnBW";
            this.rdbtnBW.Size = new System.Drawing.Size(54, 17);
            this.rdbtnBW.TabIndex = 88;
            this.rdbtnBW.TabStop = true;
            this.rdbtnBW.Text = "B && W";
            this.rdbtnBW.UseVisualStyleBackColor = true;
            // lbResolution
            this.lbResolution.AutoSize = true;
            this.lbResolution.Location = new System.Drawing.Point(17, 83);
            this.lbResolution.Name = "lbResolution";
            this.lbResolution.Size = new System.Drawing.Size(64, 13);
            this.lbResolution.TabIndex = 83;
            this.lbResolution.Text = "Resolution :";
            // rdbtnColor
            this.rdbtnColor.AutoSize = true;
            this.rdbtnColor.Location = new System.Drawing.Point(146, 58);
            this.rdbtnColor.Name = "rdbtnColor";
            this.rdbtnColor.Size = new System.Drawing.Size(50, 17);
            this.rdbtnColor.TabIndex = 54;
            this.rdbtnColor.Text = "Color";
            this.rdbtnColor.UseVisualStyleBackColor = false;
            // chkADF
            this.chkADF.AutoSize = true;
            this.chkADF.Enabled = false;
            this.chkADF.Location = new System.Drawing.Point(87, 10);
            this.chkADF.Name = "chkADF";
            this.chkADF.Size = new System.Drawing.Size(46, 17);
            this.chkADF.TabIndex = 51;
            this.chkADF.Text = "ADF";
            this.chkADF.UseVisualStyleBackColor = false;
            // chkDuplex
            this.chkDuplex.AutoSize = true;
            this.chkDuplex.Enabled = false;
            this.chkDuplex.Location = new System.Drawing.Point(146, 10);
            this.chkDuplex.Name = "chkDuplex";
            this.chkDuplex.Size = new System.Drawing.Size(59, 17);
            this.chkDuplex.TabIndex = 83;
            this.chkDuplex.Text = "Duplex";
            this.chkDuplex.UseVisualStyleBackColor = false;
            // lbPixelType
            this.lbPixelType.AutoSize = true;
            this.lbPixelType.Location = new System.Drawing.Point(15, 36);
            this.lbPixelType.Name = "lbPixelType";
            this.lbPixelType.Size = new System.Drawing.Size(63, 13);
            this.lbPixelType.TabIndex = 87;
            this.lbPixelType.Text = "Pixel Type :";
            // lbSelectPageSize
            this.lbSelectPageSize.AutoSize = true;
            this.lbSelectPageSize.Location = new System.Drawing.Point(12, 2);
            this.lbSelectPageSize.Name = "lbSelectPageSize";
            this.lbSelectPageSize.Size = new System.Drawing.Size(89, 13);
            this.lbSelectPageSize.TabIndex = 99;
            this.lbSelectPageSize.Text = "Select PageSize :";
            // cbxPageSize
            this.cbxPageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPageSize.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxPageSize.FormattingEnabled = true;
            this.cbxPageSize.Location = new System.Drawing.Point(14, 20);
            this.cbxPageSize.Name = "cbxPageSize";
            this.cbxPageSize.Size = new System.Drawing.Size(186, 22);
            this.cbxPageSize.TabIndex = 100;
            // picboxScan
            this.picboxScan.Enabled = false;
            this.picboxScan.Image = global::WinApp.GeneralModules.Properties.Resources.picboxScan_Disabled;
            this.picboxScan.Location = new System.Drawing.Point(20, 108);
            this.picboxScan.Name = "picboxScan";
            this.picboxScan.Size = new System.Drawing.Size(180, 38);
            this.picboxScan.TabIndex = 85;
            this.picboxScan.TabStop = false;
            this.picboxScan.Tag = "Scan Image";
            // ScanPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelScan);
            this.Controls.Add(this.lbSelectPageSize);
            this.Controls.Add(this.cbxPageSize);
            this.Name = "ScanPanel";
            this.Size = new System.Drawing.Size(213, 208);
            this.panelScan.ResumeLayout(false);
            this.panelScan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxScan)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
