using System;

/// <summary>
/// Time helpers: the Unix epoch that server timestamps count from, and countdown texts.
/// </summary>
public static class TimeUtil
{
    /// <summary>
    /// Server timestamps are milliseconds since this instant.
    /// </summary>
    public static readonly DateTime EpochUTC = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// A countdown in its two largest units, e.g. "2d 5h", "5h 03m", "3m 07s"; negative spans
    /// show as zero.
    /// </summary>
    public static string GetTimerLocalized(TimeSpan timeSpan)
    {
        if (timeSpan < TimeSpan.Zero)
            timeSpan = TimeSpan.Zero;

        if (timeSpan.Days > 0)
            return string.Format(Lorrorio.Localization.Localization.GetString("UI_Timer_Days"), timeSpan.Days, timeSpan.Hours);

        if (timeSpan.Hours > 0)
            return string.Format(Lorrorio.Localization.Localization.GetString("UI_Timer_Hours"), timeSpan.Hours, timeSpan.Minutes);

        return string.Format(Lorrorio.Localization.Localization.GetString("UI_Timer_Minutes"), timeSpan.Minutes, timeSpan.Seconds);
    }
}
