/*
 * Runs one upload or download on a background thread and tracks its state, progress and transfer
 * rate. Start spawns StartProcessing, which calls OnBeforeProcessing, the subclass's DoProcess and
 * then OnSuccess, making up to Constants.MaxRetries attempts. The provider reports progress
 * through TransferCallback, which updates Transfered, FileSize and the Working state; Progress,
 * Rate and Left are derived from those. Pause aborts the worker thread, and the Wait methods poll
 * the state from the caller's thread.
 */
using System;
using System.Threading;
using AlexPilotti.FTPS.Client;
using AlexPilotti.FTPS.Client.Proxy;
using WinApp.UpdateUtil.Enums;

namespace WinApp.UpdateUtil.DownloadUpload
{
    public abstract class Processor
    {
        private Thread _mainThread;

        private ProcessorState _state;
        private AllProcessorState _allState;
        private Exception _lastError;
        private long _transfered;
        /// <summary>
        /// Set only by the ResourceLocation constructor; the IFtpClient constructor leaves it null.
        /// </summary>
        protected readonly ResourceLocation _resourceLocation;
        protected readonly ProxyData _proxyData;

        /// <summary>
        /// Non-null only when the processor is built around an existing client; subclasses test it
        /// in DoProcess to pick the transfer path.
        /// </summary>
        protected readonly IFtpClient _ftpClient;
        protected string _sourceFile;
        protected string _destinationFile;

        protected IProtocolProvider _provider;

        protected abstract void DoProcess();

        public event EventHandler<ProcessorEventArgs> BeforeProcessing;
        public event EventHandler<ProcessorEventArgs> Success;
        public event EventHandler<ProcessorFailedEventArgs> Failed;

        protected Processor(ResourceLocation resourceLocation, ProxyData proxyData, ProcessorManager manager)
        {
            _resourceLocation = resourceLocation;
            _proxyData = proxyData;

            // The manager is passed as the total-rate getter because ProcessorManager implements
            // ITotalRateGetter.
            _provider = ProtocolProviderFactory.CreateProvider(resourceLocation.UriSchema, manager);
            this.SetState(ProcessorState.NeedToPrepare);
        }

        protected Processor(IFtpClient fileClient, string sourceFile, string destinationFile, ProxyData proxyData, ProcessorManager manager)
        {
            _ftpClient = fileClient;
            _sourceFile = sourceFile;
            _destinationFile = destinationFile;
            _proxyData = proxyData;

            _provider = ProtocolProviderFactory.CreateProvider(Protocol.UriSchema.FTP, manager);
            this.SetState(ProcessorState.NeedToPrepare);
            this.SetAllState(AllProcessorState.UnFinish);
        }

        public ResourceLocation ResourceLocation => _resourceLocation;

        public IFtpClient FtpClient => _ftpClient;
        public string SourceFile => _sourceFile;

        public string DestinationFile => _destinationFile;

        public long FileSize { get; set; }

        public double Progress
        {
            get
            {
                if (FileSize > 0)
                {
                    // Example: 256 of 1024 bytes gives 25. An unknown size of 0 gives 0.
                    return (((double)Transfered) / (double)(FileSize)) * 100;
                }

                return 0;
            }
        }

        public double Rate { get; private set; }

        private DateTime _lastReception = DateTime.MinValue;

        public long Transfered
        {
            get { return _transfered; }
            // Rate is the average since the first callback: bytes so far divided by the seconds
            // since _lastReception, which is fixed on the first set. Example: 4,000,000 bytes 2
            // seconds after that gives 2,000,000 bytes per second. On the very first positive
            // value _lastReception is still MinValue, so the rate comes out near zero.
            set
            {
                _transfered = value;

                var now = DateTime.Now;
                if (_transfered > 0)
                {
                    TimeSpan diffTimeSpan = now - _lastReception;
                    // Two sets within the same clock tick would divide by zero, so in that case
                    // the rate is left unchanged.
                    if (diffTimeSpan.TotalSeconds == 0)
                        return; // DIVISION BY ZERO! => return :)

                    Rate = value / diffTimeSpan.TotalSeconds; // octets per second
                }

                if (_lastReception == DateTime.MinValue)
                    _lastReception = now;
            }
        }

        public long MissingTransfer => FileSize - Transfered;

        public TimeSpan Left
        {
            get
            {
                if (Rate != 0)
                {
                    try
                    {
                        // Example: 6,000,000 bytes missing at 2,000,000 bytes per second gives 3
                        // seconds. A result too large for TimeSpan gives MaxValue.
                        return TimeSpan.FromSeconds(MissingTransfer / Rate);
                    }
                    catch (OverflowException)
                    {
                        return TimeSpan.MaxValue;
                    }
                }
                return TimeSpan.MaxValue;
            }
        }

        public Exception LastError => _lastError;

        public ProcessorState State => _state;

        public bool IsWorking()
        {
            var state = this.State;
            return state == ProcessorState.Preparing
                || state == ProcessorState.WaitingForReconnect
                || state == ProcessorState.Working;
        }

        public bool IsAllProcessUnfinished()
        {
            return _allState != AllProcessorState.Finish;
        }

        private void SetState(ProcessorState value)
        {
            _state = value;
        }

        public void SetAllState(AllProcessorState value)
        {
            _allState = value;
        }

        protected void OnSuccess()
        {
            this.SetState(ProcessorState.Success);
            if (this.Success != null)
                this.Success(this, new ProcessorEventArgs(this));
        }

        protected void OnFailed(Exception error)
        {
            _lastError = error;
            if (this.Failed != null)
                this.Failed(this, new ProcessorFailedEventArgs(this, error));
        }

        protected virtual void OnBeforeProcessing()
        {
            if (this.BeforeProcessing != null)
                this.BeforeProcessing(this, new ProcessorEventArgs(this));
        }

        public void WaitForConclusion()
        {
            // If the state has already left the working ones but the thread still runs, the thread
            // gets up to one second to finish before polling starts.
            if (!this.IsWorking() && _mainThread != null && _mainThread.IsAlive)
                _mainThread.Join(TimeSpan.FromSeconds(1));

            while (this.IsWorking())
            {
                Thread.Sleep(100);
            }
        }

        public void WaitForAllProcessDone()
        {
            if (!this.IsAllProcessUnfinished() && _mainThread != null && _mainThread.IsAlive)
                _mainThread.Join(TimeSpan.FromSeconds(1));

            // Returns only after a caller passes Finish to SetAllState; nothing in Processor sets
            // Finish.
            while (this.IsAllProcessUnfinished())
            {
                Thread.Sleep(100);
            }
        }


        /// <summary>
        /// Ask the processor to pause
        /// </summary>
        public void Pause()
        {
            // Before the transfer has started, the thread is aborted and the state returns to
            // NeedToPrepare, so Start can run again.
            if (_state == ProcessorState.Preparing || _state == ProcessorState.WaitingForReconnect)
            {
                _mainThread.Abort();
                _mainThread = null;
                SetState(ProcessorState.NeedToPrepare);
            }
            else if (_state == ProcessorState.Working)
            {
                SetState(ProcessorState.Pausing);
                _mainThread.Abort();
                // Join waits for the worker's ThreadAbortException handler, which sets
                // NeedToPrepare, so the Paused state set below is the one that remains.
                _mainThread.Join();
                _mainThread = null;
                Transfered = 0;
                SetState(ProcessorState.Paused);
            }
        }

        /// <summary>
        /// Starts the download/upload
        /// </summary>
        public void Start()
        {
            // Only a processor in NeedToPrepare starts; calls in any other state, Paused included,
            // do nothing.
            if (_state != ProcessorState.NeedToPrepare)
                return;

            SetState(ProcessorState.Preparing);
            // A background thread does not keep the process alive when the application exits.
            _mainThread = new Thread(StartProcessing)
            {
                IsBackground = true,
            };

            _mainThread.Start();
        }

        private void StartProcessing()
        {
           
            SetState(ProcessorState.Preparing);
            // Each pass runs the whole preparation and transfer again. Success breaks out of the
            // loop, an abort resets the state to NeedToPrepare and stops, and any other error
            // waits RetryDelay seconds before the next attempt. With MaxRetries 2 there are two
            // attempts, and the second failure stores the error, raises Failed and ends in
            // EndedWithError.
            for (int i = 0; i < Constants.MaxRetries; i++)
            {
                try
                {
                    this.OnBeforeProcessing();
                    this.DoProcess();
                    this.OnSuccess();
                }
                catch (ThreadAbortException)
                {
                    SetState(ProcessorState.NeedToPrepare);
                    break;
                }
                catch (Exception ex)
                {
                    if (ex is ThreadAbortException)
                        continue;

                    if (i < Constants.MaxRetries - 1)
                    {
                        SetState(ProcessorState.WaitingForReconnect);
                        Thread.Sleep(TimeSpan.FromSeconds(Constants.RetryDelay));
                    }
                    else
                    {
                        // Failed handlers run before the state becomes EndedWithError.
                        this.OnFailed(ex);
                        SetState(ProcessorState.EndedWithError);
                    }
                    continue;
                }

                break;
            }

        }

        protected void TransferCallback(ulong fileTransmittedBytes, ulong? fileTransferSize)
        {
            Transfered = (long)fileTransmittedBytes;
            // A null total leaves FileSize at 0, so Progress reads 0.
            FileSize = fileTransferSize != null ? (long)fileTransferSize.Value : 0;
            SetState(ProcessorState.Working);
        }
    }
}
