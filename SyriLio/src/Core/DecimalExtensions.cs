namespace SyriLio.Core
{
    public static class DecimalExtensions
    {
        /// <summary>
        /// Converts a value to a string representation of the Euro currency, e.g. 123,00 €.
        /// </summary>
        public static string ToEuroCurrency(this decimal value)
        {
            return value.ToCurrencyString() + " €";
        }

        /// <summary>
        /// Converts a number to a "localized" string representation of the number, e.g. 1231 → 1.231,00.
        /// </summary>
        public static string ToCurrencyString(this decimal value)
        {
            return $"{value:N}";
        }
    }
}
