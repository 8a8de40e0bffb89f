/*
 * Wraps one TWAIN manager behind ITwainManagerWrap, so callers such as the source combo box work
 * against the interface instead of the concrete manager. Nearly every member forwards its
 * arguments and result unchanged. The exceptions are SourceCount, which returns a count cached at
 * construction, and the short SelectSourceByIndex overload, which widens the index and drops the
 * result. The wrapper owns the manager it creates and disposes it in Dispose. It holds no other
 * state, so property settings and the parameterless calls that follow them all share that one
 * manager's state.
 */
using System;
using Dynamsoft.Common;
using Dynamsoft.TWAIN;
using Dynamsoft.TWAIN.Enums;
using Dynamsoft.TWAIN.Interface;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class TwainManagerWrap : ITwainManagerWrap, IDisposable
    {
        /// <summary>
        /// Created in the constructor and never replaced; the same instance serves every member
        /// until Dispose.
        /// </summary>
        private readonly TwainManager _twainManager;
        /// <summary>
        /// Read once from the manager; being readonly, it keeps that value for the wrapper's life.
        /// </summary>
        private readonly short _sourceCount;

        public TwainManagerWrap()
        {
            // Building the wrapper immediately creates the manager with a fixed key string and
            // queries its source count, so any exception thrown there surfaces from this
            // constructor.
            _twainManager =
                new TwainManager(
                    "YOUR-DYNAMSOFT-LICENSE-KEY");
            _sourceCount = _twainManager.SourceCount;
        }

        /// <summary>
        /// Releases the owned manager; callers should not use the wrapper afterwards, since every
        /// member forwards to that manager.
        /// </summary>
        public void Dispose()
        {
            _twainManager.Dispose();
        }

        /// <summary>
        /// Read and written straight on the manager; like the other get/set pairs here, the wrapper
        /// neither validates nor converts the value.
        /// </summary>
        public float Resolution
        {
            get => _twainManager.Resolution;
            set => _twainManager.Resolution = value;
        }

        /// <summary>
        /// Unlike the live properties around it, this returns the cached count, so it stays the
        /// same even if the manager would now report a different number.
        /// </summary>
        public short SourceCount => _sourceCount;

        public TWICapSetupXFer TransferMode
        {
            get => _twainManager.TransferMode;
            set => _twainManager.TransferMode = value;
        }

        public TWICapUNits Unit
        {
            get => _twainManager.Unit;
            set => _twainManager.Unit = value;
        }

        public short XferCount
        {
            get => _twainManager.XferCount;
            set => _twainManager.XferCount = value;
        }

        public string Manufacturer
        {
            get => _twainManager.Manufacturer;
            set => _twainManager.Manufacturer = value;
        }

        public string ProductFamily
        {
            get => _twainManager.ProductFamily;
            set => _twainManager.ProductFamily = value;
        }

        public string ProductName
        {
            get => _twainManager.ProductName;
            set => _twainManager.ProductName = value;
        }

        public string VersionInfo
        {
            get => _twainManager.VersionInfo;
            set => _twainManager.VersionInfo = value;
        }

        /// <summary>
        /// Barcode text and info are looked up by index on the manager; the index and info type
        /// pass through unchecked.
        /// </summary>
        public string GetBarcodeText(int barcodeIndex)
        {
            return _twainManager.GetBarcodeText(barcodeIndex);
        }

        public int GetBarcodeInfo(TWEIBarcode barcodeInfoType, int barcodeIndex)
        {
            return _twainManager.GetBarcodeInfo(barcodeInfoType, barcodeIndex);
        }

        public int BarcodeCount => _twainManager.BarcodeCount;

        public short LogLevel
        {
            get => _twainManager.LogLevel;
            set => _twainManager.LogLevel = value;
        }

        public bool IfUseTwainDSM
        {
            get => _twainManager.IfUseTwainDSM;
            set => _twainManager.IfUseTwainDSM = value;
        }

        public TWEIMagType MagType => _twainManager.MagType;

        public string MagData => _twainManager.MagData;

        /// <summary>
        /// Returns the manager's success flag unchanged, as do the other bool-returning calls
        /// below.
        /// </summary>
        public bool EnableSourceUI()
        {
            return _twainManager.EnableSourceUI();
        }

        public bool IfUIControllable => _twainManager.IfUIControllable;

        /// <summary>
        /// The Image and ImageLayout members expose the manager's values read-only; nothing here
        /// caches them, so each read goes to the manager.
        /// </summary>
        public int ImageBitsPerPixel => _twainManager.ImageBitsPerPixel;

        public int ImageLayoutDocumentNumber => _twainManager.ImageLayoutDocumentNumber;

        public int ImageLayoutFrameNumber => _twainManager.ImageLayoutFrameNumber;

        public int ImageLayoutPageNumber => _twainManager.ImageLayoutPageNumber;

        public int ImageLength => _twainManager.ImageLength;

        public TWICapFilterType ImagePixelType => _twainManager.ImagePixelType;

        public int ImageWidth => _twainManager.ImageWidth;

        public float ImageXResolution => _twainManager.ImageXResolution;

        public float ImageYResolution => _twainManager.ImageYResolution;

        public short PageSize
        {
            get => _twainManager.PageSize;
            set => _twainManager.PageSize = value;
        }

        public short PendingXFERs => _twainManager.PendingXFERs;

        public TWICapPixelFlavor PixelFlavor
        {
            get => _twainManager.PixelFlavor;
            set => _twainManager.PixelFlavor = value;
        }

        public TWICapPixelType PixelType
        {
            get => _twainManager.PixelType;
            set => _twainManager.PixelType = value;
        }

        public bool IfDuplexEnabled
        {
            get => _twainManager.IfDuplexEnabled;
            set => _twainManager.IfDuplexEnabled = value;
        }

        public bool IfFeederEnabled
        {
            get => _twainManager.IfFeederEnabled;
            set => _twainManager.IfFeederEnabled = value;
        }

        public bool IfFeederLoaded => _twainManager.IfFeederLoaded;

        public bool IfModalUI
        {
            get => _twainManager.IfModalUI;
            set => _twainManager.IfModalUI = value;
        }

        public bool IfPaperDetectable => _twainManager.IfPaperDetectable;

        public bool IfShowIndicator
        {
            get => _twainManager.IfShowIndicator;
            set => _twainManager.IfShowIndicator = value;
        }

        public bool IfShowUI
        {
            get => _twainManager.IfShowUI;
            set => _twainManager.IfShowUI = value;
        }

        public bool IfDeviceOnline => _twainManager.IfDeviceOnline;

        public bool IfDisableSourceAfterAcquire
        {
            get => _twainManager.IfDisableSourceAfterAcquire;
            set => _twainManager.IfDisableSourceAfterAcquire = value;
        }

        /// <summary>
        /// Returns the name at a source index; TwainSourceComboBox calls it for each index from
        /// zero up to SourceCount minus one.
        /// </summary>
        public string SourceNameItems(short sIndex)
        {
            return _twainManager.SourceNameItems(sIndex);
        }

        public short BitDepth
        {
            get => _twainManager.BitDepth;
            set => _twainManager.BitDepth = value;
        }

        public float Brightness
        {
            get => _twainManager.Brightness;
            set => _twainManager.Brightness = value;
        }

        /// <summary>
        /// Capability and the Cap properties below are plain pass-throughs; the parameterless
        /// CapGet, CapSet and related calls take no arguments, so they can only work through state
        /// held in the manager, such as these properties.
        /// </summary>
        public TWCapability Capability
        {
            get => _twainManager.Capability;
            set => _twainManager.Capability = value;
        }

        public int CapCurrentIndex
        {
            get => _twainManager.CapCurrentIndex;
            set => _twainManager.CapCurrentIndex = value;
        }

        public double CapCurrentValue
        {
            get => _twainManager.CapCurrentValue;
            set => _twainManager.CapCurrentValue = value;
        }

        public int CapDefaultIndex => _twainManager.CapDefaultIndex;

        public double CapDefaultValue => _twainManager.CapDefaultValue;

        /// <summary>
        /// Numeric and string item access come in pairs indexed by item position; the Set forms
        /// return the manager's success flag.
        /// </summary>
        public double GetCapItems(int iIndex)
        {
            return _twainManager.GetCapItems(iIndex);
        }

        public bool SetCapItems(int iIndex, double dbValue)
        {
            return _twainManager.SetCapItems(iIndex, dbValue);
        }

        public string GetCapItemsString(int iIndex)
        {
            return _twainManager.GetCapItemsString(iIndex);
        }

        public bool SetCapItemsString(int iIndex, string strValue)
        {
            return _twainManager.SetCapItemsString(iIndex, strValue);
        }

        public double CapMaxValue
        {
            get => _twainManager.CapMaxValue;
            set => _twainManager.CapMaxValue = value;
        }

        public double CapMinValue
        {
            get => _twainManager.CapMinValue;
            set => _twainManager.CapMinValue = value;
        }

        public int CapNumItems
        {
            get => _twainManager.CapNumItems;
            set => _twainManager.CapNumItems = value;
        }

        public double CapStepSize
        {
            get => _twainManager.CapStepSize;
            set => _twainManager.CapStepSize = value;
        }

        public TWCapType CapType
        {
            get => _twainManager.CapType;
            set => _twainManager.CapType = value;
        }

        public TWCapValueType CapValueType
        {
            get => _twainManager.CapValueType;
            set => _twainManager.CapValueType = value;
        }

        public double CapValue
        {
            get => _twainManager.CapValue;
            set => _twainManager.CapValue = value;
        }

        public string CapValueString
        {
            get => _twainManager.CapValueString;
            set => _twainManager.CapValueString = value;
        }

        public float Contrast
        {
            get => _twainManager.Contrast;
            set => _twainManager.Contrast = value;
        }

        public string CurrentSourceName => _twainManager.CurrentSourceName;

        public TWDataSourceStatus DataSourceStatus => _twainManager.DataSourceStatus;

        public string DefaultSourceName => _twainManager.DefaultSourceName;

        public TWICapDuplex Duplex => _twainManager.Duplex;

        public bool IfAutoBright
        {
            get => _twainManager.IfAutoBright;
            set => _twainManager.IfAutoBright = value;
        }

        public bool IfAutoFeed
        {
            get => _twainManager.IfAutoFeed;
            set => _twainManager.IfAutoFeed = value;
        }

        public bool IfAutoScan
        {
            get => _twainManager.IfAutoScan;
            set => _twainManager.IfAutoScan = value;
        }

        /// <summary>
        /// Image layout is exchanged as a Margin in both directions, here and in SetImageLayout,
        /// GetDefaultImageLayout and CapGetFrame.
        /// </summary>
        public Margin GetImageLayout()
        {
            return _twainManager.GetImageLayout();
        }

        /// <summary>
        /// This overload widens the short index to int and discards the bool the manager returns;
        /// the int overload further down returns it.
        /// </summary>
        public void SelectSourceByIndex(short sourceIndex)
        {
            _twainManager.SelectSourceByIndex((int)sourceIndex);
        }

        public bool FeedPage()
        {
            return _twainManager.FeedPage();
        }

        /// <summary>
        /// The open and close calls for the source and the source manager each return the manager's
        /// result; the wrapper enforces no order between them.
        /// </summary>
        public bool OpenSource()
        {
            return _twainManager.OpenSource();
        }

        public bool OpenSourceManager()
        {
            return _twainManager.OpenSourceManager();
        }

        public bool ResetImageLayout()
        {
            return _twainManager.ResetImageLayout();
        }

        public bool RewindPage()
        {
            return _twainManager.RewindPage();
        }

        public bool SelectSource()
        {
            return _twainManager.SelectSource();
        }

        public bool SelectSourceByIndex(int iIndex)
        {
            return _twainManager.SelectSourceByIndex(iIndex);
        }

        /// <summary>
        /// File name and format pass through unchanged; under the TWAIN standard these apply when
        /// the transfer mode is file transfer.
        /// </summary>
        public bool SetFileXFERInfo(string strFileName, TWICapFileFormat enumFileFormat)
        {
            return _twainManager.SetFileXFERInfo(strFileName, enumFileFormat);
        }

        public bool SetImageLayout(Margin margin)
        {
            return _twainManager.SetImageLayout(margin);
        }

        /// <summary>
        /// Custom source data can be loaded from a file or from a byte array; the Save pair mirrors
        /// these two forms.
        /// </summary>
        public bool LoadCustomDSData(string strFileName)
        {
            return _twainManager.LoadCustomDSData(strFileName);
        }

        public bool LoadCustomDSDataEx(byte[] bytData)
        {
            return _twainManager.LoadCustomDSDataEx(bytData);
        }

        public bool SaveCustomDSData(string strSaveFileName)
        {
            return _twainManager.SaveCustomDSData(strSaveFileName);
        }

        /// <summary>
        /// The out array is filled by the manager call and handed straight back to the caller.
        /// </summary>
        public bool SaveCustomDSDataEx(out byte[] bytData)
        {
            return _twainManager.SaveCustomDSDataEx(out bytData);
        }

        public Margin GetDefaultImageLayout()
        {
            return _twainManager.GetDefaultImageLayout();
        }

        /// <summary>
        /// The callback object goes to the manager unchanged; EnableSource below takes the same
        /// kind of callback.
        /// </summary>
        public bool AcquireImage(IAcquireCallback acquireCallback)
        {
            return _twainManager.AcquireImage(acquireCallback);
        }

        /// <summary>
        /// These correspond by name to the TWAIN capability operations get, get current, get
        /// default, reset and set; each returns the manager's success flag.
        /// </summary>
        public bool CapGet()
        {
            return _twainManager.CapGet();
        }

        public bool CapGetCurrent()
        {
            return _twainManager.CapGetCurrent();
        }

        public bool CapGetDefault()
        {
            return _twainManager.CapGetDefault();
        }

        public Margin CapGetFrame(int iIndex)
        {
            return _twainManager.CapGetFrame(iIndex);
        }

        /// <summary>
        /// The TWQC value names the capability operation whose support is queried.
        /// </summary>
        public bool CapIfSupported(TWQC enumMessageType)
        {
            return _twainManager.CapIfSupported(enumMessageType);
        }

        public bool CapReset()
        {
            return _twainManager.CapReset();
        }

        public bool CapSet()
        {
            return _twainManager.CapSet();
        }

        /// <summary>
        /// Frames are addressed by index and carried as Margin values, matching CapGetFrame.
        /// </summary>
        public bool CapSetFrame(int iIndex, Margin margin)
        {
            return _twainManager.CapSetFrame(iIndex, margin);
        }

        public bool CloseSource()
        {
            return _twainManager.CloseSource();
        }

        public bool CloseSourceManager()
        {
            return _twainManager.CloseSourceManager();
        }

        public bool DisableSource()
        {
            return _twainManager.DisableSource();
        }

        public bool EnableSource(IAcquireCallback callback)
        {
            return _twainManager.EnableSource(callback);
        }
    }
}
