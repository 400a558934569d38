// Stand-in for Prime31's StoreKit plugin StoreKitTransaction: a finished App Store payment (none are made here).
public class StoreKitTransaction
{
    public string productIdentifier;
    public StoreKitTransactionState transactionState;
    public string base64EncodedTransactionReceipt;
}
