/*
 * Binds the shared single-execution daily repeating listener logic to the CCDA repeating job type.
 */
using System;

using MelriRel.DataAccess.BizEntities.Jobs;

namespace MelriRel.DataExchange.CCDADataExchanger.Jobs
{
    public class SingleExecutingDailyRepeatingJobListener : BaseSingleExecutingDailyRepeatingJobListener
    {
        protected override Type RepeatingWithinDateJobType => typeof(CCDARepeatingWithinDateJob);
    }
}
