/*
 * Plain property bag for one care plan entry, listed in PortalAccountInfoUpdateRequest.carePlans;
 * its date and display order are strings.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class CarePlanLimited
    {
        public long id { get; set; }
        public string planDate { get; set; }
        public string planGoal { get; set; }
        public string planInstruction { get; set; }
        public string displayOrder { get; set; }
    }
}
