/*
 * Sends a notification-count request every 15 minutes (900000 ms) while running. Start returns at
 * once unless the caller passes a valid Rcopia user type; otherwise it builds a timer from the
 * registered factory and subscribes the send handler. Stop unsubscribes and stops the timer, and
 * skips both when no timer was created.
 */
namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    using System.Timers;

    using MelriRel.DataAccess;
    using MelriRel.DataAccess.DrFirstTool;

    using WinApp;
    using WinApp.DataAccess.Connection;
    using WinApp.UICommon;

    public static class RcopiaGetNotificationCountHelper
    {
        private static ITimer _tmrGetNotificationCount;

        public static void Start(bool hasValidRcopiaUserType)
        {
            if (!hasValidRcopiaUserType)
            {
                return;
            }

            _tmrGetNotificationCount = L.Get<ITimerFactory>().CreateTimer();

            _tmrGetNotificationCount.Interval = 900000;
            _tmrGetNotificationCount.Elapsed += _tmrGetNotificationCount_Elapsed;
            _tmrGetNotificationCount.Start();
        }

        public static void Stop()
        {
            if (_tmrGetNotificationCount != null)
            {
                // Detaching before stopping means ticks raised after this point no longer reach
                // the send handler.
                _tmrGetNotificationCount.Elapsed -= _tmrGetNotificationCount_Elapsed;
                _tmrGetNotificationCount?.Stop();
            }
        }

        private static void _tmrGetNotificationCount_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Each tick creates a new NotificationCountGetter and sends with the configured
            // connection string.
            new NotificationCountGetter().Send(ConfigHelper.ConnString);
        }
    }
}
