// Stand-in for the Amazon IAP plugin's AmazonReceipt: a receipt of an Amazon purchase (none are made here).
public class AmazonReceipt
{
    public string sku;
    public string type;
    public string token;
    public string subscriptionEndDate;
}
