// Stand-in for Dynamsoft (Dynamsoft.TWAIN, Dynamsoft.UVC): the scanner and webcam managers find no device; acquiring or opening refuses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dynamsoft.Common;

namespace Dynamsoft.TWAIN.Enums
{
    public enum TWICapSetupXFer { TWSX_NATIVE, TWSX_FILE, TWSX_MEMORY }
    public enum TWICapUNits { TWUN_INCHES, TWUN_CENTIMETERS, TWUN_PIXELS }
    public enum TWEIBarcode { TWEI_BARCODETYPE, TWEI_BARCODEX, TWEI_BARCODEY }
    public enum TWEIMagType { TWMD_NONE }
    public enum TWICapFilterType { TWFT_NONE }
    public enum TWICapPixelFlavor { TWPF_CHOCOLATE, TWPF_VANILLA }
    public enum TWICapPixelType { TWPT_BW, TWPT_GRAY, TWPT_RGB }
    public enum TWCapability { ICAP_XRESOLUTION }
    public enum TWCapType { TWTY_INT16 }
    public enum TWCapValueType { TWON_ONEVALUE, TWON_ENUMERATION, TWON_RANGE, TWON_ARRAY }
    public enum TWDataSourceStatus { TWDSS_CLOSED, TWDSS_OPENED, TWDSS_ENABLED, TWDSS_ACQUIRING }
    public enum TWICapDuplex { TWDX_NONE, TWDX_1PASSDUPLEX, TWDX_2PASSDUPLEX }
    public enum TWICapFileFormat { TWFF_BMP, TWFF_JFIF, TWFF_PNG, TWFF_TIFF, TWFF_PDF }
    public enum TWQC { TWQC_GET, TWQC_SET, TWQC_RESET }
}

namespace Dynamsoft.TWAIN.Interface
{
    public interface IAcquireCallback
    {
        bool OnPreTransfer();
        bool OnPostTransfer(Bitmap bit, string info);
        void OnPreAllTransfers();
        void OnPostAllTransfers();
        void OnSourceUIClose();
        void OnTransferCancelled();
        void OnTransferError();
    }
}

namespace Dynamsoft.TWAIN
{
    using Dynamsoft.TWAIN.Enums;
    using Dynamsoft.TWAIN.Interface;

    // No TWAIN source manager is installed: the source list is empty and no source opens.
    public class TwainManager : IDisposable
    {
        /// <summary>
        /// The licence key is ignored here, whereas the library uses it to license the TWAIN
        /// manager.
        /// </summary>
        public TwainManager(string licenseKey) { }
        public void Dispose() { }
        /// <summary>
        /// Fixed at 0 in this stub, whereas the library counts the TWAIN sources installed on the
        /// machine; so SourceNameItems throws for every index and SelectSourceByIndex returns
        /// false.
        /// </summary>
        public short SourceCount => 0;
        public string SourceNameItems(short index) { throw new ArgumentOutOfRangeException(nameof(index), "No TWAIN scanner is installed."); }
        public string CurrentSourceName => string.Empty;
        public string DefaultSourceName => string.Empty;
        public TWDataSourceStatus DataSourceStatus => TWDataSourceStatus.TWDSS_CLOSED;
        public bool IfDeviceOnline => false;
        public bool SelectSource() { return false; }
        public bool SelectSourceByIndex(int index) { return false; }
        public bool OpenSourceManager() { return false; }
        public bool OpenSource() { return false; }
        public bool CloseSource() { return true; }
        public bool CloseSourceManager() { return true; }
        public bool EnableSource(IAcquireCallback callback) { return false; }
        public bool DisableSource() { return true; }
        /// <summary>
        /// AcquireImage, like EnableSource, returns false at once and never calls the
        /// IAcquireCallback, whereas the library scans and hands each page to OnPostTransfer.
        /// </summary>
        public bool AcquireImage(IAcquireCallback callback) { return false; }
        public bool EnableSourceUI() { return false; }
        public bool FeedPage() { return false; }
        public bool RewindPage() { return false; }
        public bool SetFileXFERInfo(string fileName, TWICapFileFormat format) { return false; }
        public bool LoadCustomDSData(string fileName) { return false; }
        public bool LoadCustomDSDataEx(byte[] data) { return false; }
        public bool SaveCustomDSData(string fileName) { return false; }
        public bool SaveCustomDSDataEx(out byte[] data) { data = null; return false; }
        public Margin GetImageLayout() { return ImageLayout; }
        public Margin GetDefaultImageLayout() { return default(Margin); }
        public bool SetImageLayout(Margin margin) { return false; }
        public bool ResetImageLayout() { return false; }
        public bool CapGet() { return false; }
        public bool CapGetCurrent() { return false; }
        public bool CapGetDefault() { return false; }
        public bool CapSet() { return false; }
        public bool CapReset() { return false; }
        public bool CapIfSupported(TWQC type) { return false; }
        public Margin CapGetFrame(int index) { return default(Margin); }
        public bool CapSetFrame(int index, Margin margin) { return false; }
        public double GetCapItems(int index) { return 0; }
        public bool SetCapItems(int index, double value) { return false; }
        public string GetCapItemsString(int index) { return null; }
        public bool SetCapItemsString(int index, string value) { return false; }
        public string GetBarcodeText(int index) { return null; }
        public int GetBarcodeInfo(TWEIBarcode type, int index) { return 0; }
        public int BarcodeCount => 0;
        private Margin ImageLayout { get; set; }
        // Settings the code writes before acquiring; kept as given.
        public float Resolution { get; set; }
        public TWICapSetupXFer TransferMode { get; set; }
        public TWICapUNits Unit { get; set; }
        public short XferCount { get; set; } = -1;
        public string Manufacturer { get; set; }
        public string ProductFamily { get; set; }
        public string ProductName { get; set; }
        public string VersionInfo { get; set; }
        public short LogLevel { get; set; }
        public bool IfUseTwainDSM { get; set; }
        public TWEIMagType MagType => TWEIMagType.TWMD_NONE;
        public string MagData => null;
        public bool IfUIControllable => false;
        public int ImageBitsPerPixel => 0;
        public int ImageLayoutDocumentNumber => 0;
        public int ImageLayoutFrameNumber => 0;
        public int ImageLayoutPageNumber => 0;
        public int ImageLength => 0;
        public TWICapFilterType ImagePixelType => TWICapFilterType.TWFT_NONE;
        public int ImageWidth => 0;
        public float ImageXResolution => 0;
        public float ImageYResolution => 0;
        public short PageSize { get; set; }
        public short PendingXFERs => 0;
        public TWICapPixelFlavor PixelFlavor { get; set; }
        public TWICapPixelType PixelType { get; set; }
        public bool IfDuplexEnabled { get; set; }
        public bool IfFeederEnabled { get; set; }
        public bool IfFeederLoaded => false;
        public bool IfModalUI { get; set; }
        public bool IfPaperDetectable => false;
        public bool IfShowIndicator { get; set; }
        public bool IfShowUI { get; set; }
        public bool IfDisableSourceAfterAcquire { get; set; }
        public short BitDepth { get; set; }
        public float Brightness { get; set; }
        public float Contrast { get; set; }
        public TWCapability Capability { get; set; }
        public int CapCurrentIndex { get; set; }
        public double CapCurrentValue { get; set; }
        public int CapDefaultIndex => 0;
        public double CapDefaultValue => 0;
        public double CapMaxValue { get; set; }
        public double CapMinValue { get; set; }
        public int CapNumItems { get; set; }
        public double CapStepSize { get; set; }
        public TWCapType CapType { get; set; }
        public TWCapValueType CapValueType { get; set; }
        public double CapValue { get; set; }
        public string CapValueString { get; set; }
        public TWICapDuplex Duplex => TWICapDuplex.TWDX_NONE;
        public bool IfAutoBright { get; set; }
        public bool IfAutoFeed { get; set; }
        public bool IfAutoScan { get; set; }
    }
}

namespace Dynamsoft.UVC
{
    public class CameraException : Exception
    {
        public CameraException(string message) : base(message) { }
    }

    // A webcam: none is ever attached in the stand-in, so no Camera instance is handed out.
    public class Camera : IDisposable
    {
        private Camera() { }
        public List<CamResolution> SupportedResolutions { get; } = new List<CamResolution>();
        public CamResolution CurrentResolution { get; set; }
        public void Open() { throw new CameraException("No camera is attached."); }
        public void Close() { }
        public Bitmap GrabImage() { throw new CameraException("No camera is attached."); }
        public void Dispose() { }
    }

    public class CameraManager : IDisposable
    {
        public CameraManager(string licenseKey) { }
        /// <summary>
        /// Always an empty list in this stub, whereas the library names each attached webcam.
        /// </summary>
        public List<string> GetCameraNames() { return new List<string>(); }
        /// <summary>
        /// Throws for every index in this stub, whereas the library returns the Camera at that
        /// index.
        /// </summary>
        public Camera SelectCamera(short index) { throw new CameraException("No camera is attached."); }
        public string CurrentSourceName => string.Empty;
        public string DefaultSourceName => string.Empty;
        public void Dispose() { }
    }

    // The live preview window of a camera.
    public class CameraUI : Form
    {
        public Camera Camera { get; set; }
        /// <summary>
        /// Only sizes and shows an empty window; no frames from Camera are drawn, unlike the
        /// library's preview, which shows the live camera picture.
        /// </summary>
        public void Show(IWin32Window owner, CamResolution resolution)
        {
            ClientSize = new Size(resolution.Width, resolution.Height);
            Show(owner);
        }
    }
}
