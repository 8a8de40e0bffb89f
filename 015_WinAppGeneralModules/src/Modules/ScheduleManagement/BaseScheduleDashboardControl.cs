/*
 * A dashboard module user control that reports its module name as "Schedule" and, when
 * constructed, applies designer sizing and padding to the layout control and group it inherits.
 */
using System.ComponentModel;
using WinApp.GeneralModules.Modules.DashboardManagement;

namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    public class BaseScheduleDashboardControl : BaseDashboardModuleControl
    {
        public BaseScheduleDashboardControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sealed, so schedule dashboards derived from this class all report the same module name.
        /// </summary>
        public sealed override string ModuleName => "Schedule";

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container stays null unless the designer adds components, hence the
            // null check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base cleanup runs whether or not managed resources are being disposed.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgModule)).BeginInit();
            this.SuspendLayout();
            // 
            // lcMain
            // 
            this.lcMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(383, 161, 250, 350);
            this.lcMain.Size = new System.Drawing.Size(681, 363);
            // 
            // lcgModule
            // 
            this.lcgModule.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.lcgModule.Size = new System.Drawing.Size(681, 363);
            // 
            // BaseScheduleDashboardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BaseScheduleDashboardControl";
            this.Size = new System.Drawing.Size(681, 363);
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgModule)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
