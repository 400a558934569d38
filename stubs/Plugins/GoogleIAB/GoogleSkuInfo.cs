// Stand-in for Prime31's Google Play billing plugin GoogleSkuInfo: one product as Google Play lists it.
public class GoogleSkuInfo
{
    public string productId;
    public string title;
    public string description;
    public string price;
    public long priceAmountMicros;
    public string priceCurrencyCode;
}
