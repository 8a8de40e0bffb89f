/*
 * Formats a byte count in steps of 1024 as B, KB, MB or GB, with at most one decimal digit. For
 * example, 1536 becomes 1536/1024 = 1.5, giving "1.5 KB". GB is the largest unit, so 2048 GB
 * prints as "2048 GB".
 */
namespace WinApp.UpdateUtil.DownloadUpload.Common
{
    public static class ByteFormatter
    {
        public static string Format(decimal size)
        {
            if (size < 1024m)
                return size.ToString("0.#") + " B";

            decimal sizeInBytes = size / 1024;
            if (sizeInBytes < 1024m)
                return sizeInBytes.ToString("0.#") + " KB";
                
            decimal sizeInKb = sizeInBytes / 1024;
            if (sizeInKb < 1024m)
                return sizeInKb.ToString("0.#") + " MB";

            return (sizeInKb / 1024).ToString("0.#") + " GB";
        }         
        
    }
}
