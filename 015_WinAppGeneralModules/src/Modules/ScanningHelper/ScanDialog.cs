/*
 * Acquires images from a TWAIN scanner or a UVC camera into one shared ImageCore buffer, shows
 * them in a DSViewer and writes them to a file under the given folder. The constructor binds the
 * viewer and every toolbar to that same ImageCore and wires the panel events, and Load then
 * disables the function buttons and initializes the panels from the ScanSetting. Scanning passes
 * this form to ucScan as the TWAIN callback, so each transferred bitmap lands in the buffer, and
 * CheckImageCount is the single place that syncs buttons, viewer visibility and the page toolbar
 * with the buffer count. Saving copies panel values back into Setting, builds TempFileName and
 * writes either a PDF through PDFCreator, which reads pages through the ISave members, or the file
 * type's own format, then closes with OK. Dispose releases the managers, viewer, buffer and
 * camera, then forces a compacting collection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dynamsoft.Core;
using Dynamsoft.Core.Enums;
using Dynamsoft.UVC;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;
using Dynamsoft.PDF;
using System.Drawing.Imaging;
using Dynamsoft.Forms;
using WinApp.GeneralModules.Properties;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public partial class ScanDialog : Form, Dynamsoft.TWAIN.Interface.IAcquireCallback, ISave, IConvertCallback
    {
        /// <summary>
        /// Set by OnTransferCancelled and cleared by every OnPostTransfer; ScanImage hands its
        /// value at that moment to ucScan.Scan.
        /// </summary>
        bool _isScanCancelled = false;
        /// <summary>
        /// Crop flag: a double click crops the selection only while this is true, and a double
        /// click, right click or deselection each reset it to false.
        /// </summary>
        bool _isToCrop = false;

        /// <summary>
        /// Both managers are resolved from L in the constructor and are disposed together with the
        /// form.
        /// </summary>
        readonly ITwainManagerWrap _twainManager = null;
        readonly ImageCore _imageCore = null;
        readonly ICameraManagerWrap _cameraManager = null;
        /// <summary>
        /// Replaced on every ShowCameraUI call and closed again when the user switches back to a
        /// scanner.
        /// </summary>
        Camera _camera = null;
        /// <summary>
        /// Reused across ShowCameraUI calls; a new window is created only when it is null or has
        /// been disposed.
        /// </summary>
        CameraUI _cameraUI = null;
        /// <summary>
        /// Target folder for the saved file; TempSaveFilePath combines it with TempFileName.
        /// </summary>
        readonly string _folder = null;

        /// <summary>
        /// Makes Dispose run its release steps and the forced collection at most once.
        /// </summary>
        bool _disposed = false;

        /// <summary>
        /// Passed in by the caller and overwritten from the panels just before a save, so after an
        /// OK result the caller can read the values the user ended with.
        /// </summary>
        public ScanSetting Setting { get; private set; }
        
        /// <summary>
        /// Assigned only in picboxSave_Click; it stays null until a save starts.
        /// </summary>
        public string TempFileName { get; private set; }

        /// <summary>
        /// For example a folder C:\Scans and a TempFileName of a.pdf give C:\Scans\a.pdf; reading
        /// it before a save combines with a null name, which Path.Combine rejects with an
        /// exception.
        /// </summary>
        public string TempSaveFilePath => System.IO.Path.Combine(_folder, TempFileName);

        /// <summary>
        /// The form has FormBorderStyle.None, so the extra style bit is OR-ed onto the base
        /// parameters, keeping every base style while adding that one.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var p = base.CreateParams;
                p.Style |= 0x00020000;  // For minimizing the window from the taskbar
                return p;
            }
        }

        #region IAcquireCallback

        /// <summary>
        /// Called once per transferred page; a null bitmap or one with an empty size is skipped,
        /// and the method returns true in every case.
        /// </summary>
        public bool OnPostTransfer(Bitmap bit, string info)
        {
            _isScanCancelled = false;
           
            if (bit != null)
            {
                if (!bit.Size.IsEmpty)
                {
                    this._imageCore.IO.LoadImage(bit);
                }
            }

            return true;
        }

        /// <summary>
        /// The UI updates go through Invoke so they run on the form's thread; CheckImageCount there
        /// shows or hides the viewer and toolbars for the new buffer count.
        /// </summary>
        public void OnPostAllTransfers()
        {
            Action ac = delegate ()
            {
                dsViewer.Visible = true;
                this.CheckImageCount();
                ucScan.EnableButtons();
            };
            this.Invoke(ac);
        }

        /// <summary>
        /// Encodes the bitmap as JPEG at quality 10 into memory and reads it back; the stream stays
        /// open because an Image created by Image.FromStream needs its stream for its whole
        /// lifetime.
        /// </summary>
        private Image GetCompressedBitmap(Bitmap bmp)
        {
            var memStream = new System.IO.MemoryStream();

            ImageCodecInfo codec = GetEncoder(ImageFormat.Jpeg);
            EncoderParameters encoderParms = new EncoderParameters(1);
            encoderParms.Param[0] = new EncoderParameter(Encoder.Quality, 10L);

            bmp.Save(memStream, codec, encoderParms);
            return Image.FromStream(memStream);
        }

        /// <summary>
        /// Linear search over the installed codecs by format GUID; returns null when no codec
        /// matches.
        /// </summary>
        private ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

        public void OnPreAllTransfers()
        { }

        public bool OnPreTransfer()
        {
            return true;
        }

        /// <summary>
        /// Re-enables the scan buttons once the source's own UI window closes.
        /// </summary>
        public void OnSourceUIClose()
        {
            ucScan.EnableButtons();
        }

        public void OnTransferCancelled()
        {
            _isScanCancelled = true;
        }
        public void OnTransferError()
        { }
        #endregion

        #region ISave

        /// <summary>
        /// These members are what PDFCreator.Save reaches through this form when it writes a PDF.
        /// </summary>
        public bool IfGetImageInfo => true;

        public bool IfGetExtImageInfo => true;

        /// <summary>
        /// Loads the converted image, then attaches its annotations as JSON metadata to whichever
        /// image is current after the load.
        /// </summary>
        public void LoadConvertResult(ConvertResult result)
        {
            _imageCore.IO.LoadImage(result.Image);
            _imageCore.ImageBuffer.SetMetaData(_imageCore.ImageBuffer.CurrentImageIndexInBuffer, EnumMetaDataType.DMDT_JSON_ANNOTATIONS, result.Annotations, true);
        }

        /// <summary>
        /// In multi-page mode the page number is cast to short and used directly as a buffer index;
        /// otherwise iPageNumber is ignored and the current image's annotations are returned.
        /// </summary>
        public object GetAnnotations(int iPageNumber)
        {
            if (ucSave.IsMultiPage)
            {
                return _imageCore.ImageBuffer.GetMetaData((short)iPageNumber, EnumMetaDataType.DMDT_JSON_ANNOTATIONS);
            }
            return _imageCore.ImageBuffer.GetMetaData(_imageCore.ImageBuffer.CurrentImageIndexInBuffer, EnumMetaDataType.DMDT_JSON_ANNOTATIONS);
        }

        public Bitmap GetImage(int iPageNumber)
        {
            // Information of page count and page number are given in the GetImage function.
            // You need to return the corresponding image according to the page number.
            if (ucSave.IsMultiPage)
            {
                // The page number maps straight to a buffer index, so page 0 is the first image in
                // the buffer.
                return _imageCore.ImageBuffer.GetBitmap((short)iPageNumber);
            }
            return _imageCore.ImageBuffer.GetBitmap(_imageCore.ImageBuffer.CurrentImageIndexInBuffer);
        }

        public int GetPageCount()
        {
            // When you convert multiple images to one PDF file. You need to tell me the total number.
            if (ucSave.IsMultiPage)
            {
                return _imageCore.ImageBuffer.HowManyImagesInBuffer;
            }
            // Single-page mode reports one page, matching GetImage and GetAnnotations, which then
            // return the current image.
            return 1;
        }
        #endregion
        /// <summary>
        /// Index last recorded by CheckImageCount; -1 until the first check, and a mouse click
        /// refreshes only when the viewer's current index differs from it.
        /// </summary>
        int _currentImageIndex = -1;

        /// <summary>
        /// InitializeComponent must run first because every wiring step below uses the
        /// designer-created controls; the ImageCore is created and bound to the viewer before it is
        /// handed to the toolbars, so all of them share one buffer.
        /// </summary>
        public ScanDialog(string folder, ScanSetting setting)
        {
            InitializeComponent();

            this._folder = folder;
            this.Setting = setting;

            this._twainManager = L.Get<ITwainManagerWrap>();
            this._cameraManager = L.Get<ICameraManagerWrap>();

            this._imageCore = new ImageCore();
            this.dsViewer.Bind(this._imageCore);
            this.ucPageToolbar.DSViewer = this.dsViewer;
            this.ucPageToolbar.ImageCore = this._imageCore;
            this.ucPageToolbar.FitZoomDeleteToolbar = this.ucFitZoomDeleteToolbar;

            this.ucPageToolbar.PageIndexChanged += this.ucPageToolbar_PageIndexChanged;
            this.ucGrab.GrabClick += this.picboxGrab_Click;
            this.ucScan.ScanClick += this.picboxScan_Click;
            this.ucSource.SelectedIndexChanged += this.cbxSource_SelectedIndexChanged;
            this.ucSave.SaveClicked += this.picboxSave_Click;
            this.ucFitZoomDeleteToolbar.ViewMode = this.ucPageToolbar.ViewMode;
            this.ucFitZoomDeleteToolbar.DSViewer = this.dsViewer;
            this.ucFitZoomDeleteToolbar.ImageCore = this._imageCore;
            this.ucFitZoomDeleteToolbar.ImageDeleted += this.ucFitZoomDeleteToolbar_ImageDeleted;
            this.ucGeneralToolbar.ImageCore = this._imageCore;
            this.ucGeneralToolbar.DSViewer = this.dsViewer;
            this.ucGeneralToolbar.Annotation = this.ucAnnotationAToolbar;
            this.ucAnnotationAToolbar.DSViewer = this.dsViewer;
            this.ucAnnotationAToolbar.ImageCore = this._imageCore;
        }

        /// <summary>
        /// The viewer and annotation toolbar start hidden and the function buttons disabled until
        /// CheckImageCount finds images.
        /// </summary>
        private void Me_Load(object sender, EventArgs e)
        {
            this.dsViewer.Visible = false;
            ucAnnotationAToolbar.Visible = false;
            this.DisableAllFunctionButtons();
            InitializeDefaultValue();
        }

        /// <summary>
        /// Any exception from the panel setup is shown and logged, and the form stays open with
        /// whatever panels were initialized before the failure.
        /// </summary>
        private void InitializeDefaultValue()
        {
            try
            {
                this.dsViewer.IfFitWindow = true;
                this.dsViewer.MouseShape = false;
                this.dsViewer.SetViewMode(-1, -1);

                ucScan.Initialize(_twainManager, Setting);
                ucSource.Initialize(_twainManager, _cameraManager, Setting);
                ucGrab.Initialize(_cameraManager);                
                ucSave.Initialize(Setting);
            }
            catch (Exception ex)
            {
                ExceptionHelper.ShowAndLogException(this, ex);
            }
        }

        private void DisableAllFunctionButtons()
        {
            ucGeneralToolbar.DisableAllButtons();
            ucFitZoomDeleteToolbar.DisableAllButtons();          
            ucPageToolbar.DisableAllButtons();
        }

        /// <summary>
        /// The page toolbar decides its own button state from the ImageCore, and CheckZoom runs
        /// after the zoom toolbar's buttons are enabled.
        /// </summary>
        private void EnableAllFunctionButtons()
        {
            ucGeneralToolbar.EnableAllButtons();
            ucFitZoomDeleteToolbar.EnableAllButtons();
            ucPageToolbar.EnableButtons(_imageCore);
            ucFitZoomDeleteToolbar.CheckZoom();
        }

        #region Event Handler
        /// <summary>
        /// CheckImageCount is passed as the callback so the buttons and viewer refresh after a
        /// grabbed frame.
        /// </summary>
        private void picboxGrab_Click(object sender, EventArgs e)
        {
            ucGrab.GrabCameraImage(_camera, _cameraUI, _imageCore, CheckImageCount);
        }

        /// <summary>
        /// Because of short-circuit evaluation, the scan panel is validated only when the source
        /// panel passes.
        /// </summary>
        private void picboxScan_Click(object sender, EventArgs e)
        {
            if (ucSource.DoValidation() && ucScan.DoValidation())
            {
                ScanImage();
            }
        }

        /// <summary>
        /// There is no catch here, so an exception still reaches the caller, but the finally block
        /// first closes the TWAIN source and refreshes the buttons and viewer.
        /// </summary>
        private void ScanImage()
        {
            try
            {
                ucScan.DisableButtons();
                if (ucSource.IsScannerSelected(_twainManager))
                {
                    ucScan.Scan(_twainManager, ucSource.SelectedIndex, this, _isScanCancelled);
                }
                else if (ucSource.IsCameraSelected(_twainManager))
                {
                    ShowCameraUI();
                }
            }
            finally
            {
                _twainManager.CloseSource();
                ucScan.EnableButtons();
                dsViewer.Visible = true;
                this.CheckImageCount();
            }
        }

        /// <summary>
        /// A failed validation returns with the form still open; any exception is shown as an error
        /// message, and neither DialogResult nor Close is reached.
        /// </summary>
        private void picboxSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ucSave.Dovalidation(out var fileName))
                {
                    return;
                }
                ucSave.PopulateSetting(Setting);
                ucScan.PopulateSetting(Setting);
                ucGrab.PopulateSetting(Setting);
                ucSource.PopulateSetting(Setting);

                var fileType = ucSave.FileType;
                TempFileName = TimestampFileName.GenerateFileName(fileName, fileType.Extension);
               
                if (fileType.IsPDF)
                {
                    PDFCreator pdfCreator = new PDFCreator("YOUR_DYNAMSOFT_PDF_LICENSE_KEY");
                    pdfCreator.Save(this, TempSaveFilePath);
                }
                else
                {
                    fileType.Save(TempSaveFilePath, _imageCore, ucSave.IsMultiPage);
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Messager.ShowError(this, ex.Message);
            }
        }

        private void ucFitZoomDeleteToolbar_ImageDeleted(object sender, EventArgs e)
        {
            this.CheckImageCount();
        }
        #endregion
        /// <summary>
        /// Example: three images with index 1 current gives iCurrentIndex 2 and count 3, so
        /// everything is enabled and the page toolbar receives (3, 2); an empty buffer forces (0,
        /// 0) and hides the viewer and annotation toolbar.
        /// </summary>
        private void CheckImageCount()
        {
            _currentImageIndex = this._imageCore.ImageBuffer.CurrentImageIndexInBuffer;

            int iCurrentIndex = _currentImageIndex + 1;

            int iCount = this._imageCore.ImageBuffer.HowManyImagesInBuffer;

            if (iCount == 0)
            {
                iCurrentIndex = 0;
            }
            if (iCount > 0)
            {
                this.ucSave.EnableButtons();
                this.EnableAllFunctionButtons();
                this.dsViewer.Visible = true;
            }
            else
            {
                this.ucSave.DisableButtons();
                this.DisableAllFunctionButtons();
                this.dsViewer.Visible = false;
                this.ucAnnotationAToolbar.Visible = false;
            }
            ucPageToolbar.EnableButtons(iCount, iCurrentIndex);
        }

        private void ucPageToolbar_PageIndexChanged(object sender, EventArgs e)
        {
            this.CheckImageCount();
        }

        /// <summary>
        /// The sender is cast to TwainSourceComboBox, so this handler expects only that control to
        /// raise it.
        /// </summary>
        private void cbxSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cbb = (TwainSourceComboBox)sender;

            if (cbb.IsScannerSelected(_twainManager))
            {
                SelectScanner();
            }
            else if (ucSource.IsCameraSelected(_twainManager))
            {
                // If ShowCameraUI throws, the panel swap and resolution setup below it are
                // skipped, leaving the scan panel visible.
                void showCamera()
                {
                    ShowCameraUI();
                    ucScan.Visible = false;
                    ucGrab.Visible = true;
                    ucGrab.InitializeResolution(_camera, Setting);
                }

                HandleCameraOcuppiedError(showCamera);
            }
        }

        /// <summary>
        /// The finally block closes the camera and its window even when CloseSource throws.
        /// </summary>
        private void SelectScanner()
        {
            try
            {
                ucScan.Visible = true;
                ucGrab.Visible = false;

                _twainManager.CloseSource();
            }
            finally
            {
                _camera?.Close();
                _cameraUI?.Close();
            }
        }

        /// <summary>
        /// Only a CameraException whose message contains this text becomes a warning; any other
        /// exception propagates, and a null action does nothing.
        /// </summary>
        private void HandleCameraOcuppiedError(Action action)
        {
            string occupiedErrorMsg = "Failed to open the selected camera. It's probably occupied by another process";
            try
            {
                action?.Invoke();
            }
            catch (CameraException ex) when (ex.Message.Contains(occupiedErrorMsg))
            {
                Messager.ShowWarning(this, occupiedErrorMsg);
            }
        }

        /// <summary>
        /// The camera is picked by ucSource from the camera manager and the TWAIN source count.
        /// </summary>
        private void ShowCameraUI()
        {
            _camera = ucSource.GetCamera(_cameraManager, _twainManager.SourceCount);
            if (_cameraUI == null || _cameraUI.IsDisposed)
            {
                _cameraUI = new CameraUI();
            }
            _cameraUI.Camera = _camera;
            _camera?.Open();
            // Hiding first lets a reused camera window be shown again with this form as owner and
            // the new resolution.
            _cameraUI?.Hide();

            // Must using "this.FindForm()". Otherwise, the camera UI can be behind the (*_* the screen)
            // And also be carefully not to call ShowDialog(), because it will disable this form.
            _cameraUI.Show(this.FindForm(), _camera.CurrentResolution);
        }

        #region DSViewerOnEvent
        private void dsViewer_OnImageAreaDeselected(short sImageIndex)
        {
            if (_isToCrop)
            {
                _isToCrop = false;
            }
            this.EnableAllFunctionButtons();
        }

        /// <summary>
        /// Refreshes only when the click changed the current image, avoiding a full refresh on
        /// every click.
        /// </summary>
        private void dsViewer_OnMouseClick(short sImageIndex)
        {
            if (_imageCore.ImageBuffer.CurrentImageIndexInBuffer != _currentImageIndex)
            {
                this.CheckImageCount();
            }
        }

        /// <summary>
        /// The crop happens only in crop mode with a non-empty selection; otherwise the double
        /// click just leaves crop mode and re-enables the buttons.
        /// </summary>
        private void dsViewer_OnMouseDoubleClick(short sImageIndex)
        {

            var dsRect = this.dsViewer.GetSelectionRect(sImageIndex);

            if (this._isToCrop && !dsRect.IsEmpty)
            {
                _imageCore.Crop(sImageIndex, dsRect);
            }

            this._isToCrop = false;
            this.EnableAllFunctionButtons();
        }

        /// <summary>
        /// A right click drops both crop mode and the selection rectangle for that image.
        /// </summary>
        private void dsViewer_OnMouseRightClick(short sImageIndex)
        {
            if (_isToCrop)
            {
                _isToCrop = false;
            }
            dsViewer.ClearSelectionRect(sImageIndex);
            this.EnableAllFunctionButtons();
        }

        #endregion

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:Dispose objects before losing scope", MessageId = "components")]
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                components?.Dispose();
                _cameraManager?.Dispose();
                _twainManager?.Dispose();
                dsViewer?.Dispose();
                _imageCore.ImageBuffer.RemoveAllImages();
                _imageCore?.Dispose();
                _cameraUI?.Dispose();
                _camera?.Dispose();
            }
            _disposed = true;
            base.Dispose(disposing);

            // The large object heap is compacted once by a forced, blocking generation-2
            // collection, so memory held by large image buffers is reclaimed as soon as the dialog
            // goes away.
            System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect(2, GCCollectionMode.Forced, true, true);
        }

    }
}
