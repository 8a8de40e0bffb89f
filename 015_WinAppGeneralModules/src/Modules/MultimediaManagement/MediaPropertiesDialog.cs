/*
 * Dialog that shows the properties of one media record. When its data loads, it checks that the
 * media's file exists in the folder of the current multimedia credential. If the file is missing,
 * it reports the path and closes itself.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;

using WinApp.Editors.Forms;

using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    public sealed class MediaPropertiesDialog : OKCancelDialog
    {
        private readonly EntityMedia _pm;
        private IContainer components;

        public MediaPropertiesDialog(EntityMedia pm)
        {
            InitializeComponent();

            _pm = pm;
        }

        protected override void DoLoadData()
        {
            // The path joins the credential folder and the stored disk name with a backslash, so
            // folder C:\Media and name a.jpg give C:\Media\a.jpg.
            var mc = MultimediaCredential.CreateInstance(new GMDataContext());
            string NameInDisk = mc.Folder + "\\" + _pm.NameInDisk;

            try
            {
                mc.Execute(CheckAndShowMessage, NameInDisk);
            }
            catch
            {
                ShowMessage(NameInDisk);
            }
        }

        private void CheckAndShowMessage(string path)
        {
            if (File.Exists(path)) return;

            ShowMessage(path);
        }

        private void ShowMessage(string path)
        {
            Messager.ShowError(this, "Can't find the file: " + path);
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MediaPropertiesDialog));
            this.SuspendLayout();
            this.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(286, 268);
            this.Name = "MediaPropertiesDialog";
            this.Text = "Media Properties";
            this.ResumeLayout(false);
        }
    }
}
