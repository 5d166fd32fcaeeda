namespace Rallato.OBROTIX.Utility
{
    /// <summary>
    /// New keys for orders, invoices, receivables and memo transactions: random numbers of nine
    /// digits, as strings that Convert.ToInt32 takes.
    /// </summary>
    public static class GenerateID
    {
        public static string GenOrderID()
        {
            return RandomHelper.GetRandomInt(9);
        }

        public static string GenInvoiceID()
        {
            return RandomHelper.GetRandomInt(9);
        }

        public static string GenARID()
        {
            return RandomHelper.GetRandomInt(9);
        }

        public static string GenDCTransID()
        {
            return RandomHelper.GetRandomInt(9);
        }
    }
}
