/*
 * Gets an image from a scanner through the WIA acquire dialog and hands it out as a drawing image
 * or a saved file. TryScan shows the dialog and stores the result, Scan copies it into the working
 * field and decodes its bytes, and SaveFile writes that working copy. They must run in that order,
 * because SaveFile uses the field that only Scan sets. Dispose just drops both references.
 */
using System;
using System.Windows.Forms;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    public sealed class ImageScanner : IDisposable
    {
        bool _disposed;
        WIA.ImageFile _imageFile;
        WIA.ImageFile _orginalImageFile;
        readonly Form _owner;

        public ImageScanner(Form owner)
        {
            _owner = owner;
        }

        public WIA.ImageFile OrginalImageFile
        {
            get { return _orginalImageFile; }
        }

        // The scanned image as a picture; null when nothing was scanned.
        public System.Drawing.Image Scan()
        {
            _imageFile = _orginalImageFile;
            // Decodes the WIA file's binary data, through a memory stream, into a System.Drawing
            // image.
            return _imageFile == null ? null : System.Drawing.Image.FromStream(new System.IO.MemoryStream((byte[])_imageFile.FileData.get_BinaryData()));
        }

        // Writes the scanned image to the credential's Folder, which holds the full file path.
        public void SaveFile(MultimediaCredential fileToSave)
        {
            _imageFile.SaveFile(fileToSave.Folder);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public bool TryScan()
        {
            try
            {
                var dialog = new WIA.CommonDialogClass();
                // Asks for a scanner device with text intent and maximum quality.
                _orginalImageFile = dialog.ShowAcquireImage
                (
                    WIA.WiaDeviceType.ScannerDeviceType,
                    WIA.WiaImageIntent.TextIntent,
                    WIA.WiaImageBias.MaximizeQuality,
                    "{00000000-0000-0000-0000-000000000000}",
                    true,
                    true,
                    false
                );
            }
            catch (Exception exception)
            {
                ExceptionHelper.HandleCatched(exception);
                // Any failure, including having no device, is logged and shown to the user instead
                // of thrown.
                Messager.ShowError(_owner, "Please verify that a scanner is connected");
            }

            // True only when an acquired file is held.
            return OrginalImageFile != null;
        }

        ~ImageScanner()
        {
            Dispose(false);
        }

        void Dispose(bool disposing)
        {
            // Repeated calls return at once.
            if (_disposed) return;
            if (disposing)
            {
                // Only the explicit Dispose call clears the references; the finalizer path skips
                // this.
                _imageFile = null;
                _orginalImageFile = null;
            }

            _disposed = true;
        }
    }
}
