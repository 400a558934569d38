// Stand-in for the Amazon IAP plugin's AmazonItem: one item as the Amazon Appstore lists it.
public class AmazonItem
{
    public string sku;
    public string title;
    public string description;
    public string price;
}
