namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// What a daily bounty counts: each variant looks at the game events and advances its bounty.
    /// </summary>
    public interface IDailyBountyTypeData : IComponent
    {
        void OnDailyBountyEvent(DailyBounty bounty, object evt);
    }
}
