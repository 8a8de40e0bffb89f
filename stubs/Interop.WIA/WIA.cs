// Stand-in for WIA (Windows Image Acquisition): no scanner is attached, so acquiring fails as WIA does without a device.
using System.Runtime.InteropServices;

namespace WIA
{
    public enum WiaDeviceType { UnspecifiedDeviceType = 0, ScannerDeviceType = 1, CameraDeviceType = 2, VideoDeviceType = 3 }
    public enum WiaImageIntent { UnspecifiedIntent = 0, ColorIntent = 1, GrayscaleIntent = 2, TextIntent = 4 }
    public enum WiaImageBias { MinimizeSize = 65536, MaximizeQuality = 131072 }

    public class Vector
    {
        private readonly byte[] _data;
        public Vector(byte[] data) { _data = data; }
        public object get_BinaryData() { return _data; }
    }

    // A scanned image: its encoded bytes.
    public class ImageFile
    {
        public ImageFile(byte[] data) { FileData = new Vector(data); }
        public Vector FileData { get; }
        public void SaveFile(string fileName) { System.IO.File.WriteAllBytes(fileName, (byte[])FileData.get_BinaryData()); }
    }

    public class CommonDialogClass
    {
        // WIA_S_NO_DEVICE_AVAILABLE
        public ImageFile ShowAcquireImage(WiaDeviceType deviceType, WiaImageIntent intent, WiaImageBias bias, string formatID,
            bool alwaysSelectDevice, bool useCommonUI, bool cancelError)
        {
            throw new COMException("No WIA scanner is connected.", unchecked((int)0x80210015));
        }
    }
}
