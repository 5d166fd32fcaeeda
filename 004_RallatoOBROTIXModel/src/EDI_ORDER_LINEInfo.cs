/*
 * Holds one order line as 32 values: order, line and sub identifiers, a SKU, an int count for each
 * of 17 size columns, COLOR, EDIGE_TRIM and COOL_LOC strings, QUANTITY, four double money fields,
 * a unit, a balance quantity and a completion date. Each property is a plain pass-through to its
 * backing field, so nothing recomputes one value from another. QUANTITY is not derived from the
 * size counts, and SUBTOTAL is not derived from price, discount and quantity; nothing here keeps
 * them consistent.
 */
using System;

namespace Rallato.OBROTIX.Model
{
    public class EDI_ORDER_LINEInfo
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public EDI_ORDER_LINEInfo() { }

        /// <summary>
        /// Paramactor constructor
        /// </summary>
        public EDI_ORDER_LINEInfo(
int oRDER_ID,
int oRDER_LINE_ID,
int sUB_ID,
string sKU,
int sIZE63,
int sIZE64,
int sIZE65,
int sIZE66,
int sIZE67,
int sIZE70,
int sIZE71,
int sIZE72,
int sIZE73,
int sIZE74,
int sIZE75,
int sIZE76,
int sIZES,
int sIZEM,
int sIZEL,
int sIZEXL,
int sIZE62,
string cOLOR,
string eDIGE_TRIM,
string cOOL_LOC,
int qUANTITY,
double sOLD_PRICE,
double dISCOUNT,
double sUBTOTAL,
double uNIT_PRICE,
string uNIT,
int qTY_BALANCE,
DateTime cOMPLETE_DATE)
        {
            // Each of the 32 arguments is stored as given, in parameter order. Because 17 of them
            // are ints of the same type, swapping two size arguments at a call site compiles and
            // stores the counts under the wrong sizes.
            this.oRDER_ID = oRDER_ID;
            this.oRDER_LINE_ID = oRDER_LINE_ID;
            this.sUB_ID = sUB_ID;
            this.sKU = sKU;
            // The size arguments are assigned in the order 63 to 67, 70 to 76, S, M, L, XL and
            // finally 62, which follows the parameter list rather than numeric order, so a caller
            // must pass them in that same order.
            this.sIZE63 = sIZE63;
            this.sIZE64 = sIZE64;
            this.sIZE65 = sIZE65;
            this.sIZE66 = sIZE66;
            this.sIZE67 = sIZE67;
            this.sIZE70 = sIZE70;
            this.sIZE71 = sIZE71;
            this.sIZE72 = sIZE72;
            this.sIZE73 = sIZE73;
            this.sIZE74 = sIZE74;
            this.sIZE75 = sIZE75;
            this.sIZE76 = sIZE76;
            this.sIZES = sIZES;
            this.sIZEM = sIZEM;
            this.sIZEL = sIZEL;
            this.sIZEXL = sIZEXL;
            this.sIZE62 = sIZE62;
            this.cOLOR = cOLOR;
            this.eDIGE_TRIM = eDIGE_TRIM;
            this.cOOL_LOC = cOOL_LOC;
            this.qUANTITY = qUANTITY;
            this.sOLD_PRICE = sOLD_PRICE;
            this.dISCOUNT = dISCOUNT;
            this.sUBTOTAL = sUBTOTAL;
            this.uNIT_PRICE = uNIT_PRICE;
            this.uNIT = uNIT;
            this.qTY_BALANCE = qTY_BALANCE;
            this.cOMPLETE_DATE = cOMPLETE_DATE;
        }

        /// <summary>
        /// ORDER_ID, ORDER_LINE_ID and SUB_ID are ints that the default constructor leaves at 0, so
        /// a 0 cannot be told apart from an unset id.
        /// </summary>
        private int oRDER_ID;
        public int ORDER_ID
        {
            get { return this.oRDER_ID; }
            set { this.oRDER_ID = value; }
        }

        private int oRDER_LINE_ID;
        public int ORDER_LINE_ID
        {
            get { return this.oRDER_LINE_ID; }
            set { this.oRDER_LINE_ID = value; }
        }

        private int sUB_ID;
        public int SUB_ID
        {
            get { return this.sUB_ID; }
            set { this.sUB_ID = value; }
        }

        private string sKU;
        public string SKU
        {
            get { return this.sKU; }
            set { this.sKU = value; }
        }

        /// <summary>
        /// The size columns run from 63 to 67 and then jump to 70 to 76; no 68 or 69 field exists,
        /// and the lettered sizes and SIZE62 come after SIZE76.
        /// </summary>
        private int sIZE63;
        public int SIZE63
        {
            get { return this.sIZE63; }
            set { this.sIZE63 = value; }
        }

        private int sIZE64;
        public int SIZE64
        {
            get { return this.sIZE64; }
            set { this.sIZE64 = value; }
        }

        private int sIZE65;
        public int SIZE65
        {
            get { return this.sIZE65; }
            set { this.sIZE65 = value; }
        }

        private int sIZE66;
        public int SIZE66
        {
            get { return this.sIZE66; }
            set { this.sIZE66 = value; }
        }

        private int sIZE67;
        public int SIZE67
        {
            get { return this.sIZE67; }
            set { this.sIZE67 = value; }
        }

        private int sIZE70;
        public int SIZE70
        {
            get { return this.sIZE70; }
            set { this.sIZE70 = value; }
        }

        private int sIZE71;
        public int SIZE71
        {
            get { return this.sIZE71; }
            set { this.sIZE71 = value; }
        }

        private int sIZE72;
        public int SIZE72
        {
            get { return this.sIZE72; }
            set { this.sIZE72 = value; }
        }

        private int sIZE73;
        public int SIZE73
        {
            get { return this.sIZE73; }
            set { this.sIZE73 = value; }
        }

        private int sIZE74;
        public int SIZE74
        {
            get { return this.sIZE74; }
            set { this.sIZE74 = value; }
        }

        private int sIZE75;
        public int SIZE75
        {
            get { return this.sIZE75; }
            set { this.sIZE75 = value; }
        }

        private int sIZE76;
        public int SIZE76
        {
            get { return this.sIZE76; }
            set { this.sIZE76 = value; }
        }

        private int sIZES;
        public int SIZES
        {
            get { return this.sIZES; }
            set { this.sIZES = value; }
        }

        private int sIZEM;
        public int SIZEM
        {
            get { return this.sIZEM; }
            set { this.sIZEM = value; }
        }

        private int sIZEL;
        public int SIZEL
        {
            get { return this.sIZEL; }
            set { this.sIZEL = value; }
        }

        private int sIZEXL;
        public int SIZEXL
        {
            get { return this.sIZEXL; }
            set { this.sIZEXL = value; }
        }

        /// <summary>
        /// SIZE62 sits after the lettered sizes, here and in the constructor, although its number
        /// is lower than SIZE63.
        /// </summary>
        private int sIZE62;
        public int SIZE62
        {
            get { return this.sIZE62; }
            set { this.sIZE62 = value; }
        }

        private string cOLOR;
        public string COLOR
        {
            get { return this.cOLOR; }
            set { this.cOLOR = value; }
        }

        /// <summary>
        /// EDIGE_TRIM and COOL_LOC are free strings with no format check, and both read null after
        /// the default constructor.
        /// </summary>
        private string eDIGE_TRIM;
        public string EDIGE_TRIM
        {
            get { return this.eDIGE_TRIM; }
            set { this.eDIGE_TRIM = value; }
        }

        private string cOOL_LOC;
        public string COOL_LOC
        {
            get { return this.cOOL_LOC; }
            set { this.cOOL_LOC = value; }
        }

        /// <summary>
        /// QUANTITY is stored on its own; for example, size counts of 2 and 3 with a QUANTITY of 10
        /// are kept as given, because no property adds up the size fields.
        /// </summary>
        private int qUANTITY;
        public int QUANTITY
        {
            get { return this.qUANTITY; }
            set { this.qUANTITY = value; }
        }

        /// <summary>
        /// The money fields are doubles stored without cross-checks. With UNIT_PRICE 12.5 and
        /// QUANTITY 4, SUBTOTAL is not set to 50 or to any other value; it holds only what the
        /// caller assigned.
        /// </summary>
        private double sOLD_PRICE;
        public double SOLD_PRICE
        {
            get { return this.sOLD_PRICE; }
            set { this.sOLD_PRICE = value; }
        }

        private double dISCOUNT;
        public double DISCOUNT
        {
            get { return this.dISCOUNT; }
            set { this.dISCOUNT = value; }
        }

        private double sUBTOTAL;
        public double SUBTOTAL
        {
            get { return this.sUBTOTAL; }
            set { this.sUBTOTAL = value; }
        }

        private double uNIT_PRICE;
        public double UNIT_PRICE
        {
            get { return this.uNIT_PRICE; }
            set { this.uNIT_PRICE = value; }
        }

        private string uNIT;
        public string UNIT
        {
            get { return this.uNIT; }
            set { this.uNIT = value; }
        }

        /// <summary>
        /// QTY_BALANCE is another independent int; nothing here lowers it when QUANTITY changes or
        /// keeps it between 0 and QUANTITY.
        /// </summary>
        private int qTY_BALANCE;
        public int QTY_BALANCE
        {
            get { return this.qTY_BALANCE; }
            set { this.qTY_BALANCE = value; }
        }

        /// <summary>
        /// An unset completion date reads as DateTime.MinValue rather than null, because DateTime
        /// is a value type.
        /// </summary>
        private DateTime cOMPLETE_DATE;
        public DateTime COMPLETE_DATE
        {
            get { return this.cOMPLETE_DATE; }
            set { this.cOMPLETE_DATE = value; }
        }
    }
}
