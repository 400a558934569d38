/*
 * Tracks a timed promotion against server time. Its end is StartTime plus the data's Duration in
 * hours, recomputed whenever StartTime is set. It counts as still active while in the Display
 * state, with time left and with active data. Its cooldown ends Cooldown hours after the end time.
 * SetDisplayed restarts the timer once, on entering Display.
 */
using System;
using Lorrorio.SabersEdge.Data;

public class Promotion
{
    private PromotionData _data;
    private DateTime _startTime;
    private PromotionState _state;
    private DateTime _promotionEndTime;
    
    public TimeSpan TimeLeft
    {
        get
        {
            return _promotionEndTime.Subtract(TimeTracker.Instance.ServerTime);
        }
    }

    public bool IsStillActive
    {
        get { return _state == PromotionState.Display && TimeLeft.TotalMilliseconds > 0 && Data.Active; }
    }

    public bool IsCooldownOver
    {
        // Example: an end time of 12:00 with a Cooldown of 6 ends the cooldown at 18:00 server
        // time.
        get { return _promotionEndTime.Add(new TimeSpan(0, Data.Cooldown, 0, 0)) <= TimeTracker.Instance.ServerTime; }
    }

    public DateTime StartTime
    {
        get { return _startTime; }
        set
        {
            _startTime = value; 
            UpdatePromotionEndTime();
        }
    }

    public PromotionData Data
    {
        get { return _data; }
        set { _data = value; }
    }

    public PromotionState State
    {
        get { return _state; }
        set { _state = value; }
    }

    public Promotion(PromotionData data, double startTime, PromotionState state)
    {
        _data = data;
        StartTime = TimeTracker.ConvertServerDate(startTime);
        _state = state;
    }

    public Promotion(PromotionData data)
    {
        _data = data;
        StartTime = TimeTracker.Instance.ServerTime;
        _state = PromotionState.Waiting;
    }

    public void SetDisplayed()
    {
        if (_state == PromotionState.Display)
            return;

        StartTime = TimeTracker.Instance.ServerTime;
        _state = PromotionState.Display;
    }

    private void UpdatePromotionEndTime()
    {
        // With null data the end time is left unchanged.
        if (Data != null)
        {
            _promotionEndTime = StartTime.Add(new TimeSpan(Data.Duration, 0, 0));
        }
    }
}
