/*
 * Works through a list of ResourceLocations one item at a time. Process records the total and
 * calls ProcessInternal, which takes the head item, builds a Processor for it through the
 * overridable CreateProcessor and attaches it to the inner ProcessorRecordControl. On success the
 * handler raises ProcessorSuccessed and then builds and starts the next item on the UI thread. On
 * failure it raises ProcessorFailed and pauses that processor, so no further item is taken. InitUI
 * must run before Process, because it supplies the manager and the title-refresh action that
 * ProcessInternal uses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AlexPilotti.FTPS.Client.Proxy;
using WinApp.UpdateUtil.DownloadUpload;
using WinApp.UICommon;
using System.Collections.Generic;
using System.Threading;

namespace WinApp.UpdateUtil.Controls
{
    [ToolboxItem(false)]
    public partial class ProcessorRecordGroupControl : UserControl
    {
        /// <summary>
        /// Assigned by InitUI and used by the default CreateProcessor.
        /// </summary>
        protected ProcessorManager _manager;
        private string _textPrefix;
        /// <summary>
        /// Stored by InitUI and invoked each time an item is taken, so the title can show the new
        /// counts.
        /// </summary>
        protected Action _updateGroupControlTextAction;

        public ProcessorRecordGroupControl()
        {
            InitializeComponent();
            // The prefix is still unset here, so the designer's sample title is replaced.
            gc.Text = TextPrefix;
        }

        public string TextPrefix
        {
            get { return _textPrefix; }
            set
            {
                gc.Text = value;
                _textPrefix = value;
            }
        }

        public Image Image
        {
            get { return ucPackage.Image; }
            set { ucPackage.Image = value; }
        }

        public string GroupControlText
        {
            set { gc.Text = value; }
        }

        /// <summary>
        /// Items left in the list after the current one was removed.
        /// </summary>
        public int ToBeProcessedCount { get; protected set; }

        public int TotalCount { get; protected set; }

        public void InitUI(Action action, int totalCount,
            ProcessorManager manager)
        {
            _updateGroupControlTextAction = action;
            action.Invoke();
            TotalCount = totalCount;
            _manager = manager;
        }

        /// <summary>
        /// The list is consumed: each processed item is removed from it.
        /// </summary>
        public void Process(IList<ResourceLocation> souce, ProxyData proxyData)
        {
            TotalCount = souce.Count;
            ProcessInternal(souce, proxyData);
        }


        #region Event
        public event EventHandler<ProcessorFailedEventArgs> ProcessorFailed;
        public event EventHandler<ProcessorEventArgs> ProcessorSuccessed;
        #endregion


        public void StopTimer()
        {
            ControlHelper.Invoke(this, new Action(() =>
            {
                ucPackage.StopTimer();
            }));
        }

        /// <summary>
        /// Runs once per item, before it is taken from the list.
        /// </summary>
        protected virtual void BeforeProcessInternal()
        {
        }
        
        protected virtual Processor CreateProcessor(
            ResourceLocation rl,
            ProxyData proxyData)
        {
            return _manager.Add(rl, proxyData, false);
        }

        private Processor ProcessInternal(IList<ResourceLocation> souce, ProxyData proxyData)
        {
            // An empty list returns null, which is how the success chain ends.
            if (souce.Count <= 0)
                return null;

            BeforeProcessInternal();

            var rl = souce[0];
            souce.Remove(rl);

            var processor = CreateProcessor(rl, proxyData);

            // With 3 items, taking the first leaves 2, so UpdateGroupControlText shows 3 - 2 = 1,
            // giving "(1/3 Files)".
            ToBeProcessedCount = souce.Count;

            _updateGroupControlTextAction.Invoke();


            processor.Success += (sender, se) =>
            {
                if (ProcessorSuccessed != null)
                {
                    ProcessorSuccessed.Invoke(sender, se);
                }
                // Waits 300 ms on the thread that raised Success before moving to the next item.
                Thread.Sleep(300);
                ControlHelper.Invoke(this, new Action(() =>
                {
                    // Recurses on the UI thread to take the next item, and starts it only if one
                    // remained.
                    var mp = ProcessInternal(souce, proxyData);
                    if (mp != null)
                    {
                        mp.Start();
                    }
                }));
            };

            processor.Failed += (sender, se) =>
            {
                if (ProcessorFailed != null)
                {
                    ProcessorFailed.Invoke(sender, se);
                }
                // The remaining items stay in the list, and nothing further is started.
                processor.Pause();
            };

            ucPackage.SetProcessor(processor);

            return processor;
        }

        public void FinishProcessBar()
        {
            ucPackage.FinishProcessBar();
        }

        public void UpdateStatusText(string msg)
        {
            ucPackage.UpdateStatusText(msg);
        }

        public void UpdateGroupControlText()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(TextPrefix);
            // The singular "File" is used only when TotalCount is exactly 1.
            if (TotalCount == 1)
            {
                sb.AppendFormat(" ({0}/{1} File)", TotalCount - ToBeProcessedCount, TotalCount);
            }
            else
            {
                sb.AppendFormat(" ({0}/{1} Files)", TotalCount - ToBeProcessedCount, TotalCount);
            }

            // The text is built on the calling thread but assigned on the UI thread.
            ControlHelper.Invoke(this, new Action(() =>
            {
                GroupControlText = sb.ToString();
            }));
        }
    }
}
