/*
 * A timer that carries one practice's identity and connection string, and records whether that
 * string has been reassigned since the timer was built.
 */
using System;
using System.Timers;
using System.ServiceProcess;
using Timer = System.Timers.Timer;
using MelriRel.DataAccess.SchedulerJob;


namespace MelriRel.BussinessManager.WindowService
{
    public class ServiceConnectionStringTimer:Timer
    {
        bool _isNew = false;
        string _practiceConnectionString;

        public string PracticeConnectionString
        {
            get => _practiceConnectionString;
            set
            {
                _practiceConnectionString = value;
                _isNew = false;
            }
        }
        public int PracticeID { get; private set; }
        public Guid PracticeListID { get; private set; }
        public string PracticeListDatabaseName { get; private set; }
        public bool IsNew => _isNew;
        /// <summary>
        /// _isNew is set last because the PracticeConnectionString setter clears it. IsNew stays
        /// true until the string is next assigned, for example by GetTimer for an existing
        /// practice.
        /// </summary>
        public ServiceConnectionStringTimer(ServicePracticeInfo practiceInfo)
        {
            PracticeListID = practiceInfo.PracticeListID;
            PracticeListDatabaseName = practiceInfo.PracticeListDatabaseName;
            PracticeConnectionString = practiceInfo.PracticeConnectionString;
            this.PracticeID = practiceInfo.PracticeID;
            _isNew = true;
        }

    }
}
