/*
 * Four stat weights, with HighestWeight giving the largest of them through nested Math.Max.
 */
using System;

public struct StatsWeight
{
    public double Melee;
    public double Ranged;
    public double Special;
    public double Defense;

    public double HighestWeight
    {
        get
        {
            return Math.Max(Melee, Math.Max(Ranged, Math.Max(Special, Defense)));
        }
    }
}
