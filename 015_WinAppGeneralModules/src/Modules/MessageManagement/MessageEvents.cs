/*
 * Polls for messages once a minute for the main form. RefreshMessage stores the form and starts a
 * timer, and each tick passes IMessageService.RefreshMessage(true) to ControlHelper.BeginInvoke
 * with that form. StopRefreshingMessage halts the timer. The timer and the form are shared static
 * state, so RefreshMessage must run before any tick.
 */
using WinApp.UICommon;
using System;
using System.Timers;
using System.Windows.Forms;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.Editors.Forms;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public static class MessageEvents
    {
        #region Repeat getting Message

        private static ITimer _tmMessage;
        private static readonly object s_lock = new object();
        private static Form _mainForm;

        /// <summary>
        /// Repeat getting Message
        /// </summary>
        /// <param name="mainForm">Main form must inherit interface IMainForm</param>
        public static void RefreshMessage(Form mainForm)
        {
            // Only a form that implements IMainForm is accepted, and anything else, including
            // null, throws ArgumentException.
            if (!(mainForm is IMainForm))
            {
                throw new ArgumentException("mainForm");
            }

            _mainForm = mainForm;
            _tmMessage = L.Get<ITimerFactory>().CreateTimer();
            // 1000 * 60 ms gives a one-minute interval.
            _tmMessage.Interval = 1000 * 60;
            _tmMessage.Elapsed += tmMessage_Elapsed;
            _tmMessage.Start();
        }

        /// <summary>
        /// Stop repeating get Message
        /// </summary>
        public static void StopRefreshingMessage()
        {
            // Returns quietly when RefreshMessage was never called.
            if (_tmMessage == null)
            {
                return;
            }

            _tmMessage.Stop();
            _tmMessage.Enabled = false;
        }

        private static void tmMessage_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (s_lock)
            {
                // Under the lock, the handler detaches itself while it hands the refresh to
                // ControlHelper.BeginInvoke and reattaches afterwards.
                _tmMessage.Elapsed -= tmMessage_Elapsed;

                ControlHelper.BeginInvoke(_mainForm, () =>
                {
                    L.Get<IMessageService>().RefreshMessage(true);
                });

                _tmMessage.Elapsed += tmMessage_Elapsed;
            }
        }

        #endregion
    }
}
