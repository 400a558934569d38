using System;
using System.Diagnostics;
using System.Globalization;
using Lorrorio.Core;
using UnityEngine;

/// <summary>
/// Keeps the server's clock: the server time received at login (and later) plus the real time
/// elapsed since. Every time-based rule (event activation and expiry, daily resets, energy,
/// free loot) reads ServerTime, never the device clock. Server timestamps are milliseconds since
/// the Unix epoch (UTC); ServerTime and ConvertServerDate are in UTC too, so a timestamp converted
/// and subtracted from TimeUtil.EpochUTC gives the same milliseconds back.
/// Until the first server time arrives, the device clock stands in.
/// </summary>
public class TimeTracker : IndestructibleSingletonBehaviour<TimeTracker>
{
    const string RegistryId = "TimeTracker";

    DateTime _serverTimeAtSync;
    Stopwatch _sinceSync;
    TimeSpan _timeZoneOffset = TimeSpan.Zero;

    /// <summary>
    /// The server's current time, in UTC.
    /// </summary>
    public DateTime ServerTime
    {
        get
        {
            if (_sinceSync == null)
                return DateTime.UtcNow;

            return _serverTimeAtSync + _sinceSync.Elapsed;
        }
    }

    /// <summary>
    /// ServerTime as a server timestamp: milliseconds since the Unix epoch.
    /// </summary>
    public double ServerTimeMilliseconds
    {
        get { return (ServerTime - TimeUtil.EpochUTC).TotalMilliseconds; }
    }

    /// <summary>
    /// The player's wall clock: the device's UTC time in the player's time zone as the server
    /// keeps it (UTC until the profile gives one).
    /// </summary>
    public DateTime ClientTime
    {
        get { return DateTime.SpecifyKind(DateTime.UtcNow + _timeZoneOffset, DateTimeKind.Unspecified); }
    }

    /// <summary>
    /// A server timestamp (milliseconds since the Unix epoch) as a UTC date.
    /// </summary>
    public static DateTime ConvertServerDate(double milliseconds)
    {
        return TimeUtil.EpochUTC.AddMilliseconds(milliseconds);
    }

    protected override void OnSingletonAwake()
    {
        base.OnSingletonAwake();

        // The boot step that loads the tracker prefab looks for this id; an instance created on
        // first use registers itself so that no second tracker is made.
        if (GetComponent<RegisterComponent>() == null)
            gameObject.AddComponent<RegisterComponent>().Id = RegistryId;
    }

    /// <summary>
    /// Sets the server time from an ISO 8601 date ("2015-06-01T12:30:00.000Z"); from now on
    /// ServerTime runs on from it.
    /// </summary>
    public void SetServerTimeISO(string serverTimeISO)
    {
        DateTimeOffset serverTime = DateTimeOffset.Parse(serverTimeISO, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);

        _serverTimeAtSync = serverTime.UtcDateTime;
        _sinceSync = Stopwatch.StartNew();
    }

    /// <summary>
    /// Sets the player's time zone from the profile's "+HH:MM" / "-HH:MM" offset; null or an
    /// unreadable value means UTC.
    /// </summary>
    public void SetTimeZoneOffset(string timeZone)
    {
        _timeZoneOffset = TimeSpan.Zero;
        if (string.IsNullOrEmpty(timeZone))
            return;

        string offset = timeZone.Trim();
        bool negative = offset.StartsWith("-");
        offset = offset.TrimStart('+', '-');

        TimeSpan parsed;
        if (TimeSpan.TryParseExact(offset, new[] { @"hh\:mm", @"h\:mm", "hhmm", "hh" }, CultureInfo.InvariantCulture, out parsed))
            _timeZoneOffset = negative ? parsed.Negate() : parsed;
    }
}
