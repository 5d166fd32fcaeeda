/*
 * Holds one invoice line: invoice and line ids, the ORDER_LINE_ID it refers to, a SKU, a double
 * SOLD_PRICE, a unit, an int QUANTITY and a double SUB_TOTAL, plus COOL_LOC and EDIGE_TRIM
 * strings. The properties pass values straight through, so SUB_TOTAL is never computed from
 * SOLD_PRICE and QUANTITY.
 */
namespace Rallato.OBROTIX.Model
{
    public class INVOICE_LINEInfo
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public INVOICE_LINEInfo() { }

        /// <summary>
        /// Paramactor constructor
        /// </summary>
        public INVOICE_LINEInfo(
int iNVOICE_ID,
int iNVOICE_LINE_ID,
int oRDER_LINE_ID,
string sKU,
double sOLD_PRICE,
string uNIT,
int qUANTITY,
double sUB_TOTAL)
        {
            // The eight-argument constructor sets each field except COOL_LOC and EDIGE_TRIM; those
            // two stay null until they are assigned through their properties.
            this.iNVOICE_ID = iNVOICE_ID;
            this.iNVOICE_LINE_ID = iNVOICE_LINE_ID;
            this.oRDER_LINE_ID = oRDER_LINE_ID;
            this.sKU = sKU;
            this.sOLD_PRICE = sOLD_PRICE;
            this.uNIT = uNIT;
            this.qUANTITY = qUANTITY;
            this.sUB_TOTAL = sUB_TOTAL;
        }

        /// <summary>
        /// INVOICE_ID and INVOICE_LINE_ID default to 0 when the default constructor is used.
        /// </summary>
        private int iNVOICE_ID;
        public int INVOICE_ID
        {
            get { return this.iNVOICE_ID; }
            set { this.iNVOICE_ID = value; }
        }

        private int iNVOICE_LINE_ID;
        public int INVOICE_LINE_ID
        {
            get { return this.iNVOICE_LINE_ID; }
            set { this.iNVOICE_LINE_ID = value; }
        }

        /// <summary>
        /// ORDER_LINE_ID is a plain int with no lookup behind it, so nothing confirms that the
        /// referenced order line exists.
        /// </summary>
        private int oRDER_LINE_ID;
        public int ORDER_LINE_ID
        {
            get { return this.oRDER_LINE_ID; }
            set { this.oRDER_LINE_ID = value; }
        }

        private string sKU;
        public string SKU
        {
            get { return this.sKU; }
            set { this.sKU = value; }
        }

        private double sOLD_PRICE;
        public double SOLD_PRICE
        {
            get { return this.sOLD_PRICE; }
            set { this.sOLD_PRICE = value; }
        }

        private string uNIT;
        public string UNIT
        {
            get { return this.uNIT; }
            set { this.uNIT = value; }
        }

        private int qUANTITY;
        public int QUANTITY
        {
            get { return this.qUANTITY; }
            set { this.qUANTITY = value; }
        }

        /// <summary>
        /// With SOLD_PRICE 9.5 and QUANTITY 3, SUB_TOTAL holds whatever was passed or assigned
        /// rather than 28.5, because nothing multiplies the two.
        /// </summary>
        private double sUB_TOTAL;
        public double SUB_TOTAL
        {
            get { return this.sUB_TOTAL; }
            set { this.sUB_TOTAL = value; }
        }

        private string cOOL_LOC;
        public string COOL_LOC
        {
            get { return this.cOOL_LOC; }
            set { this.cOOL_LOC = value; }
        }

        private string eDIGE_TRIM;

        public string EDIGE_TRIM
        {
            get { return this.eDIGE_TRIM; }
            set { this.eDIGE_TRIM = value; }
        }
    }
}
