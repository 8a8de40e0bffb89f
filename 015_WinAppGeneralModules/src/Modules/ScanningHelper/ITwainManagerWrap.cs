/*
 * Declares the TWAIN scanner operations and settings that the scanning code works with through a
 * single interface. Its members use the device library's own enum and type names, so callers still
 * compile against that library. Most methods return a bool. The Cap* members act on a capability
 * chosen through the implementation's state rather than through arguments. It extends IDisposable,
 * so whoever creates an implementation has to dispose it.
 */
using Dynamsoft.Common;
using Dynamsoft.TWAIN;
using Dynamsoft.TWAIN.Enums;
using Dynamsoft.TWAIN.Interface;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    // What the scanning screens use of the TWAIN source manager (TwainManagerWrap wraps the device library).
    public interface ITwainManagerWrap : System.IDisposable
    {
        float Resolution { get; set; }
        /// <summary>
        /// SourceCount, SourceNameItems and SelectSourceByIndex(short) all give or take short
        /// source indexes.
        /// </summary>
        short SourceCount { get; }
        TWICapSetupXFer TransferMode { get; set; }
        TWICapUNits Unit { get; set; }
        short XferCount { get; set; }
        string Manufacturer { get; set; }
        string ProductFamily { get; set; }
        string ProductName { get; set; }
        string VersionInfo { get; set; }
        /// <summary>
        /// Barcode results are read one at a time by index, and BarcodeCount gives how many there
        /// are.
        /// </summary>
        string GetBarcodeText(int barcodeIndex);
        int GetBarcodeInfo(TWEIBarcode barcodeInfoType, int barcodeIndex);
        int BarcodeCount { get; }
        short LogLevel { get; set; }
        bool IfUseTwainDSM { get; set; }
        TWEIMagType MagType { get; }
        string MagData { get; }
        bool EnableSourceUI();
        bool IfUIControllable { get; }
        int ImageBitsPerPixel { get; }
        int ImageLayoutDocumentNumber { get; }
        int ImageLayoutFrameNumber { get; }
        int ImageLayoutPageNumber { get; }
        int ImageLength { get; }
        TWICapFilterType ImagePixelType { get; }
        int ImageWidth { get; }
        float ImageXResolution { get; }
        float ImageYResolution { get; }
        short PageSize { get; set; }
        short PendingXFERs { get; }
        TWICapPixelFlavor PixelFlavor { get; set; }
        TWICapPixelType PixelType { get; set; }
        bool IfDuplexEnabled { get; set; }
        bool IfFeederEnabled { get; set; }
        bool IfFeederLoaded { get; }
        bool IfModalUI { get; set; }
        bool IfPaperDetectable { get; }
        bool IfShowIndicator { get; set; }
        bool IfShowUI { get; set; }
        bool IfDeviceOnline { get; }
        bool IfDisableSourceAfterAcquire { get; set; }
        string SourceNameItems(short sIndex);
        short BitDepth { get; set; }
        float Brightness { get; set; }
        /// <summary>
        /// None of the Cap* methods below takes a capability, so the one they act on has to come
        /// from state held by the implementation, such as this property.
        /// </summary>
        TWCapability Capability { get; set; }
        int CapCurrentIndex { get; set; }
        double CapCurrentValue { get; set; }
        int CapDefaultIndex { get; }
        double CapDefaultValue { get; }
        /// <summary>
        /// Item values are read or written as a double or a string by item index, and CapNumItems
        /// gives the number of items.
        /// </summary>
        double GetCapItems(int iIndex);
        bool SetCapItems(int iIndex, double dbValue);
        string GetCapItemsString(int iIndex);
        bool SetCapItemsString(int iIndex, string strValue);
        double CapMaxValue { get; set; }
        double CapMinValue { get; set; }
        int CapNumItems { get; set; }
        double CapStepSize { get; set; }
        TWCapType CapType { get; set; }
        TWCapValueType CapValueType { get; set; }
        double CapValue { get; set; }
        string CapValueString { get; set; }
        float Contrast { get; set; }
        string CurrentSourceName { get; }
        TWDataSourceStatus DataSourceStatus { get; }
        string DefaultSourceName { get; }
        TWICapDuplex Duplex { get; }
        bool IfAutoBright { get; set; }
        bool IfAutoFeed { get; set; }
        bool IfAutoScan { get; set; }
        Margin GetImageLayout();
        /// <summary>
        /// The overloads differ only in index type: a short argument binds to this one, which
        /// returns nothing, and an int argument binds to the bool-returning one below.
        /// </summary>
        void SelectSourceByIndex(short sourceIndex);
        bool FeedPage();
        /// <summary>
        /// OpenSource and OpenSourceManager have matching CloseSource and CloseSourceManager calls
        /// below.
        /// </summary>
        bool OpenSource();
        bool OpenSourceManager();
        bool ResetImageLayout();
        bool RewindPage();
        bool SelectSource();
        bool SelectSourceByIndex(int iIndex);
        bool SetFileXFERInfo(string strFileName, TWICapFileFormat enumFileFormat);
        bool SetImageLayout(Margin margin);
        /// <summary>
        /// Custom source data can be loaded and saved through a file name or, in the Ex forms,
        /// through a byte array.
        /// </summary>
        bool LoadCustomDSData(string strFileName);
        bool LoadCustomDSDataEx(byte[] bytData);
        bool SaveCustomDSData(string strSaveFileName);
        bool SaveCustomDSDataEx(out byte[] bytData);
        Margin GetDefaultImageLayout();
        /// <summary>
        /// Acquisition takes an IAcquireCallback, and so does EnableSource below.
        /// </summary>
        bool AcquireImage(IAcquireCallback acquireCallback);
        bool CapGet();
        bool CapGetCurrent();
        bool CapGetDefault();
        Margin CapGetFrame(int iIndex);
        bool CapIfSupported(TWQC enumMessageType);
        bool CapReset();
        bool CapSet();
        bool CapSetFrame(int iIndex, Margin margin);
        bool CloseSource();
        bool CloseSourceManager();
        bool DisableSource();
        bool EnableSource(IAcquireCallback callback);
    }
}
