/*
 * Holds one scan's settings as plain settable properties: where the file is saved and what it is
 * called, category IDs, page size, optional resolutions, and boolean flags such as ADF, ShowUI and
 * Duplex. It also has flags for output format and color mode. Nothing here stops more than one
 * format flag or color flag from being true at once.
 */
namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class ScanFileInfo
    {
        #region Properties

        public string SavedFilePath { get; set; }
        public int MultimediaCategoryTypeID { get; set; }
        public string SavedFileName { get; set; }
        public int PageSize { get; set; }
        public int CategoryID { get; set; }
        public int? Resolution { get; set; }
        public int? ResolutionForWebcam { get; set; }
        public int? ResouceType { get; set; }
        public bool ADF { get; set; }
        public bool ShowUI { get; set; }
        public bool Duplex { get; set; }
        public bool PDF { get; set; }
        public bool TIFF { get; set; }
        public bool BMP { get; set; }
        public bool PNG { get; set; }
        public bool JPG { get; set; }
        public bool BW { get; set; }
        public bool Color { get; set; }
        public bool Gray { get; set; }

        #endregion
    }
}
