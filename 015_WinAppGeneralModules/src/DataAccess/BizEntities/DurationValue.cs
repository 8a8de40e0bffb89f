/*
 * Pairs an optional count with a unit and converts them into a TimeSpan, matching the unit by ID
 * against the four known DurationUnit instances.
 */
using System;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.DataAccess.BizEntities
{
  public sealed class DurationValue
  {
    private readonly int? _duration;
    private readonly DurationUnit _durationUnit;

    public int? Duration => _duration;

    public DurationUnit DurationUnit => _durationUnit;

    /// <summary>
    /// Days are turned into hours, so 2 days becomes new TimeSpan(48, 0, 0); a missing duration or
    /// any other unit gives zero.
    /// </summary>
    public TimeSpan Interval
    {
      get
      {
        if (!_duration.HasValue)
          return TimeSpan.Zero;

        if (DurationUnit.ID == DurationUnit.Day.ID)
          return new TimeSpan(24 * _duration.Value, 0, 0);

        if (DurationUnit.ID == DurationUnit.Hour.ID)
          return new TimeSpan(_duration.Value, 0, 0);

        if (DurationUnit.ID == DurationUnit.Minute.ID)
          return new TimeSpan(0, 0, _duration.Value, 0);

        if (DurationUnit.ID == DurationUnit.Second.ID)
          return new TimeSpan(0, 0, 0, _duration.Value, 0);

        return TimeSpan.Zero;
      }
    }

    public DurationValue(int? duration, DurationUnit durationUnit)
    {
      _duration = duration;
      _durationUnit = durationUnit;
    }
  }
}
