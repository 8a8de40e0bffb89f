/*
 * Runs a three-page wizard dialog that checks the update setting, lets a derived dialog gather the
 * work, then drives processors and reports the result on the completion page. When the dialog is
 * shown, a thread-pool job checks the setting, calls PrepareProcessing and, when there is work,
 * selects the processing page. Selecting that page runs ProcessingAll and starts every processor
 * on the UI thread. Group controls set up through ProcessOne raise success and failure events, and
 * successes are counted until they match ToBeProcessedCount.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraWizard;

using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;
using WinApp.Resources;
using WinApp.UICommon;
using WinApp.UICommon.DevexpressUtil;
using WinApp.UpdateUtil.Controls;
using WinApp.UpdateUtil.DownloadUpload;
using WinApp.UpdateUtil.Enums;
using WinApp.UpdateUtil.Properties;

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace WinApp.UpdateUtil
{
    public partial class BaseProcessDialog : BaseDialog
    {
        /// <summary>
        /// Count of success events received so far, compared with ToBeProcessedCount to detect that
        /// every item finished.
        /// </summary>
        private int _downloadedCount = 0;
        protected ProcessorManager _processorManager;

        private void wizardControl_CustomizeCommandButtons(object sender, CustomizeCommandButtonsEventArgs e)
        {
            if (DesignMode) return;
            // Moves Finish into Cancel's slot and hides Cancel, Back and Next, so Finish is the
            // only command button.
            e.FinishButton.Location = e.CancelButton.Location;
            e.CancelButton.Visible = false;
            e.PrevButton.Visible = false;
            e.NextButton.Visible = false;
        }

        private void wizardControl_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            if (DesignMode) return;

            if (wizardControl.SelectedPage == pageProcessing)
            {
                // Queued to the thread pool so this handler returns before processing begins; the
                // job then marshals back to the UI thread.
                ThreadPool.QueueUserWorkItem(OnPageProcessingSelected);
            }
            else if (wizardControl.SelectedPage == pageCompletion)
            {
                // On reaching the completion page, every ProcessorRecordControl anywhere under the
                // form stops its timer.
                foreach (var item in this.Descendants<ProcessorRecordControl>())
                {
                    item.StopTimer();
                }
            }
        }

        private void wizardControl_FinishClick(object sender, CancelEventArgs e)
        {
            OnFinishClicked();
        }

        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing from the completion page needs no confirmation; elsewhere Yes pauses all
            // processors and lets the form close, and any other answer cancels the close.
            if (wizardControl.SelectedPage == pageCompletion) return;
            if (this.ShowConfirm(FormClosingConfirmText) == DialogResult.Yes)
            {
                _processorManager.PauseAll();
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void OnPageProcessingSelected(object state)
        {
            // BeginInvoke needs a window handle, so the job polls every 100 ms until the handle
            // exists.
            while (!this.IsHandleCreated)
            {
                Thread.Sleep(100);
            }

            this.BeginInvoke(() =>
            {
                try
                {
                    // ProcessingAll completes before any processor starts; an exception from
                    // either step is shown on the result control instead of escaping.
                    ProcessingAll();

                    foreach (var item in _processorManager.Processors)
                    {
                        item.Start();
                    }
                }
                catch (Exception ex)
                {
                    ucUpdateResult.ShowMessage(ex.Message, false, wizardControl, ex);
                }
            });
        }

        protected BaseProcessDialog()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (DesignMode) return;

            //Use the thread to ensure the BaseProcessDialog.Shown faster.
            ThreadPool.QueueUserWorkItem(delegate(object c)
            {
                try
                {

                    // An Unknown update method stops the flow with a message, and
                    // PrepareProcessing is not called.
                    if (L.Get<IUpdateSettingHelper>().GetUpdateSetting(false).UpdateMethod == UpdateMethod.Unknown)
                    {
                        ucUpdateResult.ShowMessage(StringResources.THE_SETTING_FOR_UPDATE_IS_BLANK, false, wizardControl, null);
                    }
                    else
                    {
                        PrepareProcessing();
                        // ToBeProcessedCount is read after PrepareProcessing has run; zero shows
                        // the no-files text instead of moving to the processing page.
                        if (ToBeProcessedCount > 0)
                        {
                            this.Invoke(delegate()
                            {
                                wizardControl.SelectedPage = pageProcessing;
                            });
                        }
                        else
                        {
                            this.Invoke(delegate()
                            {
                                ucUpdateResult.ShowMessage(NoFilesToBeProcessedText, false, wizardControl, null);
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    ucUpdateResult.ShowMessage(ex.Message, false, wizardControl, ex);
                }
            }, null);
        }

        private void gc_ProcessorFailed(object sender, ProcessorEventArgs e)
        {
            // The derived hook runs for every failure, but a message is shown only when the
            // processor recorded an error.
            OnAnyProcessorFailed(e.Processor);
            if (e.Processor.LastError != null)
            {
                ucUpdateResult.ShowMessage(e.Processor.LastError.Message, false, wizardControl, e.Processor.LastError);
            }
        }

        private void gc_ProcessSuccessed(object sender, EventArgs e)
        {
            // With ToBeProcessedCount 3, only the third success (count 3) runs the completion hook
            // and shows the success text; Interlocked keeps the count exact across threads.
            if (Interlocked.Increment(ref _downloadedCount) == ToBeProcessedCount)
            {
                try
                {
                    OnAllProcessorsSuccessed();
                    ucUpdateResult.ShowMessage(SuccessfullyText, true, wizardControl, null);
                }
                catch (Exception ex)
                {
                    ucUpdateResult.ShowMessage(ex.Message, false, wizardControl, ex);
                }
            }
        }

        /// <summary>
        /// Initialises the group control with the item count in every case, but wires the handlers
        /// and starts processing only when there is at least one location, using the proxy data
        /// from the current update setting.
        /// </summary>
        protected void ProcessOne(ProcessorRecordGroupControl gc,
            ReadOnlyCollection<ResourceLocation> locations, Action updateGroupControlText)
        {
            gc.InitUI(updateGroupControlText, locations.Count, _processorManager);

            if (locations.Count > 0)
            {
                gc.ProcessorFailed += gc_ProcessorFailed;
                gc.ProcessorSuccessed += gc_ProcessSuccessed;
                var setting = L.Get<IUpdateSettingHelper>().GetUpdateSetting(false);
                gc.Process(locations.ToList(), setting.ProxyData);
            }
        }

        protected void EnableSkin()
        {
            // Bonus skins are registered and form skinning enabled before the default look and
            // feel is set to the named skin.
            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            UserLookAndFeel.Default.SetSkinStyle("Black");
        }

        /// <summary>
        /// Derived dialogs must override the texts and count below; the base getters throw
        /// NotImplementedException.
        /// </summary>
        protected virtual string FormClosingConfirmText { get { throw new NotImplementedException(); } }

        protected virtual string SuccessfullyText { get { throw new NotImplementedException(); } }

        protected virtual string NoFilesToBeProcessedText { get { throw new NotImplementedException(); } }

        protected virtual int ToBeProcessedCount { get { throw new NotImplementedException(); } }

        /// <summary>
        /// Optional hook whose base does nothing, unlike the following hooks, which throw unless
        /// overridden.
        /// </summary>
        protected virtual void OnAnyProcessorFailed(Processor processor)
        { 
        }

        protected virtual void OnAllProcessorsSuccessed()
        {
            throw new NotImplementedException();
        }

        protected virtual void ProcessingAll()
        {
            throw new NotImplementedException();
        }

        protected virtual void PrepareProcessing()
        {
            throw new NotImplementedException();
        }

        protected virtual void OnFinishClicked()
        {
            throw new NotImplementedException();
        }

        protected virtual void OnPauseAll()
        {
        }

        /// <summary>
        /// Returns null, so the dialog reports no close button to BaseDialog.
        /// </summary>
        protected override IButtonControl CloseButton
        {
            get
            {
                return null;
            }
        }
    }
}
