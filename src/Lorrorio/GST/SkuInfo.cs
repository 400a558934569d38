namespace Lorrorio.GST
{
    /// <summary>
    /// A product as the platform store lists it.
    /// </summary>
    public class SkuInfo
    {
        public string Sku;
        public string Title;
        public string Description;

        /// <summary>
        /// The price as a number, in CurrencyCode.
        /// </summary>
        public string Price;

        /// <summary>
        /// The price as the store shows it, with its currency sign.
        /// </summary>
        public string FormattedPrice;

        public string CurrencyCode;
    }
}
