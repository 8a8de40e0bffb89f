/*
 * Has no properties, so any JSON deserialized into it yields no data.
 */
namespace MelriRel.DataExchange.FHIRExchanger.Enities
{
    public class ValidationResponse
    {
    }
}
