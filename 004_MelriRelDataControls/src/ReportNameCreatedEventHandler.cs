/*
 * Defines the handler signature for report-name-created events: a sender object and the event
 * arguments.
 */
namespace MelriRel.DataControls
{
    public delegate void ReportNameCreatedEventHandler(object obj, ReportNameCreatedEventArgs args);
}
