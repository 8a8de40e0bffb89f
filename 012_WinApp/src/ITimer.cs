using System.Timers;

namespace WinApp
{
    // A repeating timer the modules poll with; the factory lets a host swap the clock.
    public interface ITimer
    {
        event ElapsedEventHandler Elapsed;
        double Interval { get; set; }
        bool Enabled { get; set; }
        void Start();
        void Stop();
    }

    public interface ITimerFactory
    {
        ITimer CreateTimer();
    }

    public class TimerFactory : ITimerFactory
    {
        public ITimer CreateTimer() => new SystemTimer();

        private sealed class SystemTimer : Timer, ITimer
        {
        }
    }
}
