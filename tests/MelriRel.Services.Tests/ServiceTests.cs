/*
 * Starts and stops each Windows service class in process by calling its non-public ServiceBase
 * methods through reflection. The only practice list points at port 1, so every connection attempt
 * fails. The constructor overwrites the services' practice list file with a fresh list name, and
 * Dispose deletes it. The assembly attribute turns off parallel tests because every test shares
 * that file and the process-wide mapper. Each test reads the service's log, or its private timers,
 * to see that the unreachable list was reported, that the service kept running and that OnStop
 * took effect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Xml.Linq;
using MelriRel.BussinessManager.WindowService;
using MelriRel.DataAccess.SchedulerJob;
using WinApp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelriRel.Services.Tests
{
    // Each service is started and stopped through the ServiceBase methods the host calls, with a
    // practice list in WindowsServiceDBConnection.xml that no database answers (nothing listens on port 1).
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// The MessageService test reuses this string with the catalog changed to Practice1.
        /// </summary>
        private const string DeadUdl = "Data Source=127.0.0.1,1;Initial Catalog=PracticeList;User ID=sa;Password=secret";

        // A name of this run only, so a log line left by an earlier run cannot pass for this one.
        private static readonly string ListName = "PracticeList" + Guid.NewGuid().ToString("N").Substring(0, 8);

        private static string HL7LogFile => Path.Combine(WinApp.DataHelpers.ProgramDataHelper.CreateDirectoryUnderELRATIA("HL7Logs"), "HL7Connector.log");

        private static string ListFile => App.GetFileOrDirFullPath(ServicePracticeListXmlFileMgr.WindowServiceFileName);

        public ServiceTests()
        {
            AutoMapper.Mapper.Reset(); // each service sets the process-wide mapping up in its constructor
            // The file is written whole with exactly one ServicesDatabase entry: a new ID,
            // ListName as its database name and the unreachable UDL.
            File.WriteAllText(ListFile, new XDocument(new XElement("ServicesDatabases",
                new XElement("ServicesDatabase", new XAttribute("ID", Guid.NewGuid()), new XAttribute("Database", ListName),
                    new XAttribute("Server", "127.0.0.1,1"), new XAttribute("UDL", DeadUdl)))).ToString());
        }

        public void Dispose()
        {
            File.Delete(ListFile);
        }

        private static object Call(object target, string method, params object[] args)
        {
            // Each type is searched with DeclaredOnly, from the runtime type up through its base
            // types, so the most derived declaration of the name is the one invoked.
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(target, args);
            }
            // Reached only when no type in the chain declares the name.
            throw new MissingMethodException(method);
        }

        private static string ReadLog(string relativePath)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativePath);
            // FileShare.ReadWrite lets the log be read while the service's logger may still hold
            // it open for writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(stream).ReadToEnd();
        }

        // BaseWindowService hosts: a pass over the unreachable list is logged and the service keeps running.
        private static void StartPassStop(ServiceBase service, string log)
        {
            // Wrapping null in an object array passes a single null string array to OnStart,
            // instead of a null argument list.
            Call(service, "OnStart", new object[] { null });
            // Handle runs one pass over the list on this thread, so its log line is present as
            // soon as the call returns.
            Call(service, "Handle");
            var logged = ReadLog(log);
            Assert.Contains(ListName, logged);
            Call(service, "OnStop");
            // Only the text appended after the first read is searched, so the "OnStop" found must
            // come from this stop.
            Assert.Contains("OnStop", ReadLog(log).Substring(logged.Length));
        }

        [Fact]
        public void LytecSyncService_StartsLogsTheUnreachableListAndStops()
        {
            StartPassStop(new MelriRel.LytecSyncWindowsService.LytecSyncService(), "LytecSyncLogs/log.log");
        }

        [Fact]
        public void HL7Service_StartsLogsTheUnreachableListAndStops()
        {
            StartPassStop(new BelneTor.HL7WindowService.BelneTorHL7Service(), HL7LogFile);
        }

        [Fact]
        public void DrFirstService_PollsTheUnreachableListWithoutStoppingAndStops()
        {
            var service = new MelriRel.DrFirstWindowsService.MelriRelDrFirstService();
            // With a 100 ms interval the timer fires soon after start; the loop below waits at
            // most 100 × 150 ms = 15 s.
            service.tmrPractice.Interval = 100;
            Call(service, "OnStart", new object[] { null });
            // The first connection attempt of the process may take a few seconds.
            for (int i = 0; i < 100 && !ReadLog("DrFirstServiceLogs/log.log").Contains(ListName); i++) Thread.Sleep(150);
            // The timer is still enabled after the failed attempt, so the service goes on polling.
            Assert.True(service.tmrPractice.Enabled);
            Assert.Contains("Cannot reach the practice list database " + ListName, ReadLog("DrFirstServiceLogs/log.log"));
            Call(service, "OnStop");
            // Stopped here as well, so it cannot go on firing into later tests.
            service.tmrPractice.Stop();
        }

        [Fact]
        public void MessageService_StartsStopsAndSchedulesNoSendingForAnUnreachablePractice()
        {
            var service = new MelriRel.MessageWindowsService.MelriRelMessageService();
            Call(service, "OnStart", new object[] { null });
            Assert.True(service.tmrPractice.Enabled);

            var practices = new List<ServicePracticeInfo> { new ServicePracticeInfo(Guid.NewGuid(), "PracticeList", 1, DeadUdl.Replace("PracticeList", "Practice1")) };
            // The handler is called directly with one practice on the dead port, as if the timer
            // had just read the list.
            Call(service, "tmrPractice_GotPractice", service.tmrPractice, new ServiceGotPracticeInfoArgs(practices));
            var timers = (ServiceConnectionStringTimerCollection)service.GetType().GetField("_messageTimers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
            // An empty _messageTimers collection means no sending timer was created for the
            // unreachable practice.
            Assert.Empty(timers);

            Call(service, "OnStop");
            Assert.False(service.tmrPractice.Enabled);
        }
    }
}
