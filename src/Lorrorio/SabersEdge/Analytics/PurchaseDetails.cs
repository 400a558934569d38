/*
 * Holds an item id, a price and a currency code, all as strings, behind read-only properties that
 * are set once in the constructor.
 */
namespace Lorrorio.SabersEdge.Analytics
{
    public class PurchaseDetails
    {
        private string _item;
        private string _itemId;
        /// <summary>
        /// Price is kept as text, so any parsing or arithmetic is left to whoever reads it.
        /// </summary>
        private string _price;
        private string _currencyCode;

        public PurchaseDetails(string itemId, string price, string currencyCode)
        {
            _itemId = itemId;
            _price = price;
            _currencyCode = currencyCode;
        }

        public string ItemId
        {
            get { return _itemId; }
        }

        public string Price
        {
            get { return _price; }
        }

        public string CurrencyCode
        {
            get { return _currencyCode; }
        }
    }
}
