/*
 * Hosts a dashboard container that fills the whole form. On init it loads the user's saved layout,
 * with DefaultDashboard.xml passed as the second path, and then listens for layout changes. When
 * the form closes, it writes the layout back to the user's profile file, but only if a change came
 * after `_isLoaded` was set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.DashboardManagement
{
    public class DashboardForm : BaseForm
    {
        private IContainer components;
        private DraggableDashboardContainerControl ctrlDashboardContainer;

        public DashboardForm()
        {
            InitializeComponent();
        }

        protected override void DoInit_Common()
        {
            ctrlDashboardContainer.InitializeFields(L.Get<IDashboardHelper>());
            ctrlDashboardContainer.LoadLayout(DashboardLayoutXmlFilePath, DefaultDashboardLayoutXmlFilePath);
            // Subscribed after LoadLayout, so updates raised by the load call itself never set the
            // change flag.
            ctrlDashboardContainer.LayoutUpdated += lcMain_LayoutUpdated;
        }

        private bool _isLayoutChanged;

        private void lcMain_LayoutUpdated(object sender, EventArgs e)
        {
            // Updates before `_isLoaded` is set are ignored, so they never trigger a save.
            if(_isLoaded) _isLayoutChanged = true;
        }

        protected override string FormName
        {
            get { return "Dashboard"; }
        }

        private void DashboardForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if(_isLayoutChanged)
            {
                ctrlDashboardContainer.SaveLayoutToFile(DashboardLayoutXmlFilePath);
                // Clearing the flag means a later close event without new changes writes nothing.
                _isLayoutChanged = false;
            }
        }

        private static string DefaultDashboardLayoutXmlFilePath
        {
            get { return App.GetFileOrDirFullPath("DefaultDashboard.xml"); }
        }
        private static string DashboardLayoutXmlFilePath
        {
            // The per-user path is built by appending a backslash and the file name to the profile
            // directory.
            get { return ProfileHelper.CurrentUserProfileDirectory + @"\Dashboard.xml"; }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DashboardForm));
            this.ctrlDashboardContainer = new DraggableDashboardContainerControl();
            this.SuspendLayout();
            // 
            // ctrlDashboardContainer
            // 
            this.ctrlDashboardContainer.Dock = DockStyle.Fill;
            this.ctrlDashboardContainer.Location = new Point(0, 0);
            this.ctrlDashboardContainer.Name = "ctrlDashboardContainer";
            this.ctrlDashboardContainer.Size = new Size(784, 371);
            this.ctrlDashboardContainer.TabIndex = 0;
            // 
            // DashboardForm
            // 
            this.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(784, 371);
            this.Controls.Add(this.ctrlDashboardContainer);
            this.Name = "DashboardForm";
            this.Text = "Dashboard";
            this.FormClosed += new FormClosedEventHandler(this.DashboardForm_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
