/*
 * Event data that carries the Processor raising BeforeProcessing, Success or Failed.
 */
using System;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public class ProcessorEventArgs : EventArgs
    {
        public ProcessorEventArgs(Processor processor)
        {
            Processor = processor;
        }

        public Processor Processor { get; private set; }
    }
}
