/*
 * Holds one work-order line: work-order and order-line ids, a SKU, 17 size counts, COLOR,
 * EDIGE_TRIM and COOL_LOC strings, and a QUANTITY. It implements ICloneable so that a line can be
 * duplicated field for field, with Clone building a fresh instance through the default constructor
 * and the public setters. The 21-argument constructor covers most fields but not SIZE62,
 * EDIGE_TRIM or COOL_LOC, which must be assigned through their properties.
 */
namespace Rallato.OBROTIX.Model
{
    public class WORK_ORDER_LINEInfo : System.ICloneable
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public WORK_ORDER_LINEInfo() { }

        /// <summary>
        /// Paramactor constructor
        /// </summary>
        public WORK_ORDER_LINEInfo(
int wORK_ORDER_ID,
int oRDER_LINE_ID,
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
string cOLOR,
int qUANTITY)
        {
            // Arguments are stored in parameter order; after this constructor runs, SIZE62 reads 0
            // and EDIGE_TRIM and COOL_LOC read null until they are set.
            this.wORK_ORDER_ID = wORK_ORDER_ID;
            this.oRDER_LINE_ID = oRDER_LINE_ID;
            this.sKU = sKU;
            // The 16 size arguments run 63 to 67, 70 to 76, and then S, M, L, XL. Because they are
            // ints of the same type, a swapped pair compiles and stores the counts under the wrong
            // sizes.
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
            this.cOLOR = cOLOR;
            this.qUANTITY = qUANTITY;
        }

        /// <summary>
        /// WORK_ORDER_ID and ORDER_LINE_ID stay at 0 when the default constructor is used.
        /// </summary>
        private int wORK_ORDER_ID;
        public int WORK_ORDER_ID
        {
            get { return this.wORK_ORDER_ID; }
            set { this.wORK_ORDER_ID = value; }
        }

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

        private string cOLOR;
        public string COLOR
        {
            get { return this.cOLOR; }
            set { this.cOLOR = value; }
        }

        /// <summary>
        /// SIZE62 is declared after COLOR and is the only size field that the constructor does not
        /// set.
        /// </summary>
        private int sIZE62;
        public int SIZE62
        {
            get { return this.sIZE62; }
            set { this.sIZE62 = value; }
        }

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
        /// QUANTITY is stored as given and is not the sum of the size fields; for example, sizes of
        /// 4 and 6 with a QUANTITY of 3 are kept unchanged.
        /// </summary>
        private int qUANTITY;
        public int QUANTITY
        {
            get { return this.qUANTITY; }
            set { this.qUANTITY = value; }
        }

        /// <summary>
        /// Returns a new WORK_ORDER_LINEInfo with all 24 fields copied, typed as object, so callers
        /// must cast the result back. Ints are copied by value and strings are immutable, so
        /// changing a property on the clone later, such as SIZE63 from 2 to 5, leaves the original
        /// at 2.
        /// </summary>
        public object Clone()
        {
            // Because the copy is built through the default constructor and the public setters,
            // any logic later added to a setter also runs during cloning.
            WORK_ORDER_LINEInfo info = new WORK_ORDER_LINEInfo();
            info.WORK_ORDER_ID = this.wORK_ORDER_ID;
            info.ORDER_LINE_ID = this.oRDER_LINE_ID;
            info.SKU = this.sKU;
            info.SIZE63 = this.sIZE63;
            info.SIZE64 = this.sIZE64;
            info.SIZE65 = this.sIZE65;
            info.SIZE66 = this.sIZE66;
            info.SIZE67 = this.sIZE67;
            info.SIZE70 = this.sIZE70;
            info.SIZE71 = this.sIZE71;
            info.SIZE72 = this.sIZE72;
            info.SIZE73 = this.sIZE73;
            info.SIZE74 = this.sIZE74;
            info.SIZE75 = this.sIZE75;
            info.SIZE76 = this.sIZE76;
            info.SIZES = this.sIZES;
            info.SIZEM = this.sIZEM;
            info.SIZEL = this.sIZEL;
            info.SIZEXL = this.sIZEXL;
            // SIZE62, EDIGE_TRIM and COOL_LOC are copied here even though the constructor skips
            // them, so a clone keeps the values that were assigned through those properties.
            info.SIZE62 = this.sIZE62;
            info.COLOR = this.cOLOR;
            info.EDIGE_TRIM = this.eDIGE_TRIM;
            info.COOL_LOC = this.cOOL_LOC;
            info.QUANTITY = this.qUANTITY;
            // Any new field added to the class must also be copied above, or clones will carry
            // that field's default value.
            return info;
        }
    }
}
