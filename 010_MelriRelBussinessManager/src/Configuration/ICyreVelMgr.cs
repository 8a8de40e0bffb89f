/*
 * A user setup check that returns a bool and passes a message back through errorText.
 */
namespace MelriRel.BussinessManager.Configuration
{
    public interface ICyreVelMgr
    {
        bool IsUserWellSetup(out string errorText);
    }
}
