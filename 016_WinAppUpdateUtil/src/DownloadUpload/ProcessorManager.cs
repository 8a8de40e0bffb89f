/*
 * Holds a list of processors behind a reader-writer lock. Subclasses create the concrete processor
 * type and register it through Add, which can also start it. The manager also acts as an
 * ITotalRateGetter by summing the rates of its working processors.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using AlexPilotti.FTPS.Client.Proxy;
using WinApp.UpdateUtil.Enums;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public abstract class ProcessorManager : ITotalRateGetter
    {
        private readonly List<Processor> _processors = new List<Processor>();
        private readonly Concurrency.ReaderWriterObjectLocker _processorListSync = new Concurrency.ReaderWriterObjectLocker();

        public ReadOnlyCollection<Processor> Processors => _processors.AsReadOnly();

        /// <summary>
        /// Only processors in Working count; preparing, waiting or paused ones add nothing.
        /// Example: two working processors at 1,000 and 3,000 bytes per second give 4,000.
        /// </summary>
        public double TotalRate
        {
            get
            {
                double totalTransferRate = 0;
                using (LockProcessorList(false))
                {
                    for (int i = 0; i < this.Processors.Count; i++)
                    {
                        if (this.Processors[i].State == ProcessorState.Working)
                            totalTransferRate += this.Processors[i].Rate;
                    }
                }

                return totalTransferRate;
            }
        }

        public abstract Processor Add(ResourceLocation rl, ProxyData proxyData, bool autoStart);

        public abstract Processor Add(IFtpClient ftpClient, string sourceFile, string destinationFile, ProxyData proxyData, bool autoStart);

        public void PauseAll()
        {
            foreach (Processor processor in this.Processors)
            {
                processor.Pause();
            }
        }

        /// <summary>
        /// Callers hold the lock for the span of a using block, as TotalRate and Add do.
        /// </summary>
        public IDisposable LockProcessorList(bool lockForWrite)
        {
            if (!lockForWrite)
                return _processorListSync.LockForRead();

            return _processorListSync.LockForWrite();
        }

        public void Add(Processor processor, ProxyData proxyData, bool autoStart)
        {
            using (this.LockProcessorList(true))
            {
                _processors.Add(processor);
            }

            // Start runs after the write lock is released, so the new thread begins outside the
            // lock.
            if (autoStart)
                processor.Start();
        }
    }
}
