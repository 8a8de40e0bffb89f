/*
 * Event data holding a list of practice infos. The property returns a read-only view of the stored
 * list, so later changes to that list show through it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MelriRel.DataAccess.SchedulerJob;

namespace MelriRel.BussinessManager.WindowService
{
    public class ServiceGotPracticeInfoArgs:EventArgs
    {
        readonly List<ServicePracticeInfo> _servicePracticeInfos;
        public ServiceGotPracticeInfoArgs(List<ServicePracticeInfo> servicePracticeInfos)
        {
            _servicePracticeInfos = servicePracticeInfos;
        }

        public ReadOnlyCollection<ServicePracticeInfo> ServicePracticeInfos => _servicePracticeInfos.AsReadOnly();
    }
}
