/*
 * Event data for Failed: the processor plus the exception from its last attempt.
 */
using System;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public class ProcessorFailedEventArgs : ProcessorEventArgs
    {

        public Exception Error { get; set; }

        public ProcessorFailedEventArgs(Processor d, Exception ex) :
            base(d)
        {
            Error = ex;
        }
    }
}
