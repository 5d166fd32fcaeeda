/*
 * Bundles three public fields with no constructor; unset fields stay null or 0.
 */
namespace Rallato.OBROTIX.Model
{
    public class EDI_CUSTOMER_LINE
    {
        public string CUSTOMER_EDI_CODE;
        public int intTRANS_ID;
        public string TRANS_NAME;
    }
}
