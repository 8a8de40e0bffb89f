/*
 * Members start at 1, so default(RunningState), zero, matches no named member.
 */
namespace MelriRel.HL7Connector.BizEntities
{
    public enum RunningState
    {
        NotRunning = 1,
        RunningOnLocally = 2,
        RunningOnAnotherComputer = 3,
        PracticeListDataContextNotConfiguredCorrect = 4,
    }
}
