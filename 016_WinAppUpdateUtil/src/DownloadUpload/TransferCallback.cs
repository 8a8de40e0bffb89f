/*
 * Progress callback taking the bytes transferred so far and a total size that may be null.
 */
using System;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public delegate void TransferCallback(UInt64 fileTransmittedBytes, UInt64? fileTransferSize);
}
