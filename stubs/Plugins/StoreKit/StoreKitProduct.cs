// Stand-in for Prime31's StoreKit plugin StoreKitProduct: one product as the App Store lists it.
public class StoreKitProduct
{
    public string productIdentifier;
    public string title;
    public string description;
    public string price;
    public string formattedPrice;
    public string currencyCode;
}
