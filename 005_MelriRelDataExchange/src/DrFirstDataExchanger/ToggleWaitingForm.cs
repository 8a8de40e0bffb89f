/*
 * Bundles two caller-supplied callbacks, one that shows a waiting form with a message and one that
 * hides it, for passing together.
 */
using System;

namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    /// <summary>
    /// Use to show or hide waiting form.
    /// </summary>
    public class ToggleWaitingForm
    {
        public Action<string> ShowingWaiting { get; private set; }

        public Action HideWaiting { get; private set; }

        public ToggleWaitingForm(Action<string> showingWaiting, Action hideWaiting)
        {
            ShowingWaiting = showingWaiting;
            HideWaiting = hideWaiting;
        }
    }
}
