/*
 * Provides an image-viewer toolbar of eight picture-box buttons: fit to window, original size,
 * zoom dialog, zoom in and out, resample through a dialog seeded with the current image's size,
 * and delete the current or all images. The host assigns ImageCore, DSViewer and ViewMode, then
 * calls EnableAllButtons, because every button starts disabled. Each zoom-changing click writes
 * DSViewer.Zoom or IfFitWindow and then calls CheckZoom. CheckZoom decides which zoom buttons are
 * usable from the view mode, the image count and the current zoom. Deletions act on ImageCore's
 * buffer and raise ImageDeleted.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using Dynamsoft.Core;
using Dynamsoft.Forms;
using System;
using System.Resources;
using System.Windows.Forms;
using WinApp.Resources;
using WinApp.GeneralModules.Modules.ScanningHelper;

namespace WinApp.GeneralModules
{
    public partial class FitZoomDeleteToolbar : ToolbarBase
    {
        #region Public Properties
        /// <summary>
        /// ImageCore
        /// </summary>
        public ImageCore ImageCore { private get; set; }

        /// <summary>
        /// DSViewer
        /// </summary>
        public DSViewer DSViewer { get; set; }

        /// <summary>
        /// ViewModeComboBox
        /// </summary>
        public ViewModeComboBox ViewMode { private get; set; }

        #endregion

        #region Public Event
        /// <summary>
        /// Event while deleting image successfully
        /// </summary>
        public event EventHandler ImageDeleted;

        #endregion

        #region Constructor
        /// <summary>
        /// FitZoomDeleteToolbar Constructor
        /// </summary>
        public FitZoomDeleteToolbar()
        {
            this.InitializeComponent();

            #region Events
            // Hooks the base class's mouse handling onto each of the eight image buttons; the
            // three labels get none.
            SubscribeMouseEvents(this.picboxZoomOut);
            SubscribeMouseEvents(this.picboxResample);
            SubscribeMouseEvents(this.picboxZoomIn);
            SubscribeMouseEvents(this.picboxZoom);

            SubscribeMouseEvents(picboxFit);
            SubscribeMouseEvents(picboxOriginalSize);

            SubscribeMouseEvents(picboxDeleteAll);
            SubscribeMouseEvents(picboxDelete);
            #endregion

            // Everything starts disabled; ImageCore, DSViewer and ViewMode are still null here,
            // and the click handlers dereference them.
            DisableAllButtons();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Disable all buttons related to current plugin
        /// </summary>
        public void DisableAllButtons()
        {
            this.DisableControl(this.picboxZoom);
            this.DisableControl(this.picboxResample);
            this.DisableControl(this.picboxZoomIn);
            this.DisableControl(this.picboxZoomOut);

            this.DisableControl(picboxFit);
            this.DisableControl(picboxOriginalSize);

            this.DisableControl(picboxDelete);
            this.DisableControl(picboxDeleteAll);
        }

        /// <summary>
        /// Enable all buttons related current plugin
        /// </summary>
        public void EnableAllButtons()
        {
            this.EnableControl(this.picboxZoom);
            this.EnableControl(this.picboxResample);
            this.EnableControl(this.picboxZoomIn);
            this.EnableControl(this.picboxZoomOut);

            this.EnableControl(picboxFit);
            this.EnableControl(picboxOriginalSize);

            this.EnableControl(picboxDelete);
            this.EnableControl(picboxDeleteAll);

            // CheckZoom runs last so it can take back the zoom, fit and original-size buttons just
            // enabled when the view mode or an empty buffer rules them out; ViewMode, ImageCore
            // and DSViewer must be set before this call.
            this.CheckZoom();
        }

        /// <summary>
        /// Check zoom
        /// </summary>
        public void CheckZoom()
        {
            // Zoom controls apply only when ViewMode's first entry is selected and the buffer
            // holds at least one image; otherwise five zoom-related buttons are disabled and the
            // method returns before the zoom limits are checked, leaving Resample and both delete
            // buttons as they were.
            if ((ViewMode.SelectedIndex != 0) || (ImageCore.ImageBuffer.HowManyImagesInBuffer == 0))
            {
                DisableControl(picboxZoomIn);
                DisableControl(picboxZoomOut);

                DisableControl(picboxZoom);
                DisableControl(picboxFit);
                DisableControl(picboxOriginalSize);
                return;
            }
            else
            {
                if (!picboxFit.Enabled)
                    EnableControl(picboxFit);

                if (!picboxOriginalSize.Enabled)
                    EnableControl(picboxOriginalSize);

                if (!picboxZoom.Enabled)
                    EnableControl(picboxZoom);
            }

            // Limits are read back from DSViewer.Zoom, so whatever value the viewer kept decides:
            // at 0.5 both step buttons stay enabled, at 0.02 or less Zoom Out is disabled, at 65
            // or more Zoom In is.
            if (DSViewer.Zoom <= 0.02f)
            {
                DisableControl(picboxZoomOut);
            }
            else
            {
                EnableControl(picboxZoomOut);
            }

            if (DSViewer.Zoom >= 65.0f)
            {
                DisableControl(picboxZoomIn);
            }
            else
            {
                EnableControl(picboxZoomIn);
            }
        }
        #endregion

        #region Click Events
        private void picboxFit_Click(object sender, EventArgs e)
        {
            DSViewer.IfFitWindow = true;
            this.CheckZoom();
        }

        private void picboxOriginalSize_Click(object sender, EventArgs e)
        {
            DSViewer.IfFitWindow = false;
            DSViewer.Zoom = 1.0f;
            this.CheckZoom();
        }

        private void picboxZoom_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the current zoom and disposed by the using block; any
            // result other than OK leaves the viewer unchanged.
            using (ZoomForm zoomForm = new ZoomForm(DSViewer.Zoom))
            {
                zoomForm.ShowDialog(this);

                if (zoomForm.DialogResult == DialogResult.OK)
                {
                    DSViewer.IfFitWindow = false;
                    DSViewer.Zoom = zoomForm.ZoomRatio;
                    this.CheckZoom();
                }
            }
        }

        private void picboxResample_Click(object sender, EventArgs e)
        {
            // The dialog is seeded with the current image's pixel width and height, so a current
            // image must exist in the buffer.
            int originalWidth = ImageCore.ImageBuffer.GetBitmap(ImageCore.ImageBuffer.CurrentImageIndexInBuffer).Width;
            int originalHeight = ImageCore.ImageBuffer.GetBitmap(ImageCore.ImageBuffer.CurrentImageIndexInBuffer).Height;
            using (ResampleForm resampleForm = new ResampleForm(originalWidth, originalHeight))
            {
                resampleForm.ShowDialog(this);
                if (resampleForm.DialogResult == DialogResult.OK)
                {
                    // Unlike the zoom handlers, this does not call CheckZoom afterwards.
                    ImageCore.ChangeImageSize(resampleForm.NewWidth, resampleForm.NewHeight, resampleForm.Interpolation);
                    DSViewer.IfFitWindow = false;
                }
            }
        }

        private void picboxZoomIn_Click(object sender, EventArgs e)
        {
            // Zoom steps are additive, not multiplicative: Zoom In turns 1.0 into 1.1, and Zoom
            // Out turns 0.3 into 0.2.
            float zoom = DSViewer.Zoom + 0.1f;
            DSViewer.IfFitWindow = false;
            DSViewer.Zoom = zoom;
            this.CheckZoom();
        }

        private void picboxZoomOut_Click(object sender, EventArgs e)
        {
            float zoom = DSViewer.Zoom - 0.1f;
            DSViewer.IfFitWindow = false;
            DSViewer.Zoom = zoom;
            this.CheckZoom();
        }

        private void picboxDelete_Click(object sender, EventArgs e)
        {
            // Removes only the image at the current index, then raises ImageDeleted with the
            // clicked picture box as sender; neither delete handler calls CheckZoom, so the event
            // is the host's cue to refresh.
            this.ImageCore.ImageBuffer.RemoveImage(this.ImageCore.ImageBuffer.CurrentImageIndexInBuffer);
            this.ImageDeleted?.Invoke(sender, e);
        }

        private void picboxDeleteAll_Click(object sender, EventArgs e)
        {
            this.ImageCore.ImageBuffer.RemoveAllImages();
            this.ImageDeleted?.Invoke(sender, e);
        }
        #endregion
    }
}
