// Stand-in for Prime31's Google Play billing plugin GooglePurchase: one purchase as Google Play reports it.
public class GooglePurchase
{
    public enum GooglePurchaseState
    {
    }

    public string productId;
    public string type;
    public string orderId;
    public string packageName;
    public long purchaseTime;
    public GooglePurchaseState purchaseState;
    public string developerPayload;
    public string purchaseToken;
    public string originalJson;
    public string signature;
}
