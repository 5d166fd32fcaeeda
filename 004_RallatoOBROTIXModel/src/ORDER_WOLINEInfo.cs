/*
 * Holds a reduced order line: order and line ids, a SKU, 17 size counts and a balance quantity,
 * with no color, price or date fields. Only a parameterless constructor exists, so each value must
 * be set through its property after construction; until then the ints read 0 and SKU reads null.
 * Each property's setter and getter only write and read the matching private field, and no
 * property derives one value from another.
 */
namespace Rallato.OBROTIX.Model
{
    public class ORDER_WOLINEInfo
    {
        #region ctor
        public ORDER_WOLINEInfo()
        { }
        #endregion

        #region Model
        /// <summary>
        /// All 21 fields are grouped here, ahead of their properties, and each one backs exactly
        /// one public property below.
        /// </summary>
        private int oRDER_ID;
        private int oRDER_LINE_ID;
        private string sKU;
        /// <summary>
        /// The size fields follow the same order as in EDI_ORDER_LINEInfo: 63 to 67, 70 to 76, S,
        /// M, L, XL, and then 62.
        /// </summary>
        private int sIZE63;
        private int sIZE64;
        private int sIZE65;
        private int sIZE66;
        private int sIZE67;
        private int sIZE70;
        private int sIZE71;
        private int sIZE72;
        private int sIZE73;
        private int sIZE74;
        private int sIZE75;
        private int sIZE76;
        private int sIZES;
        private int sIZEM;
        private int sIZEL;
        private int sIZEXL;
        private int sIZE62;
        /// <summary>
        /// QTY_BALANCE is not tied to the size counts; setting sizes that add up to 5 leaves it at
        /// whatever value was assigned.
        /// </summary>
        private int qTY_BALANCE;

        /// <summary>
        /// These properties list the setter before the getter, which does not change their
        /// behaviour.
        /// </summary>
        public int ORDER_ID
        {
            set { oRDER_ID = value; }
            get { return oRDER_ID; }
        }
        public int ORDER_LINE_ID
        {
            set { oRDER_LINE_ID = value; }
            get { return oRDER_LINE_ID; }
        }
        public string SKU
        {
            set { sKU = value; }
            get { return sKU; }
        }
        public int SIZE63
        {
            set { sIZE63 = value; }
            get { return sIZE63; }
        }
        public int SIZE64
        {
            set { sIZE64 = value; }
            get { return sIZE64; }
        }
        public int SIZE65
        {
            set { sIZE65 = value; }
            get { return sIZE65; }
        }
        public int SIZE66
        {
            set { sIZE66 = value; }
            get { return sIZE66; }
        }
        public int SIZE67
        {
            set { sIZE67 = value; }
            get { return sIZE67; }
        }
        public int SIZE70
        {
            set { sIZE70 = value; }
            get { return sIZE70; }
        }
        public int SIZE71
        {
            set { sIZE71 = value; }
            get { return sIZE71; }
        }
        public int SIZE72
        {
            set { sIZE72 = value; }
            get { return sIZE72; }
        }
        public int SIZE73
        {
            set { sIZE73 = value; }
            get { return sIZE73; }
        }
        public int SIZE74
        {
            set { sIZE74 = value; }
            get { return sIZE74; }
        }
        public int SIZE75
        {
            set { sIZE75 = value; }
            get { return sIZE75; }
        }
        public int SIZE76
        {
            set { sIZE76 = value; }
            get { return sIZE76; }
        }
        public int SIZES
        {
            set { sIZES = value; }
            get { return sIZES; }
        }
        public int SIZEM
        {
            set { sIZEM = value; }
            get { return sIZEM; }
        }
        public int SIZEL
        {
            set { sIZEL = value; }
            get { return sIZEL; }
        }
        public int SIZEXL
        {
            set { sIZEXL = value; }
            get { return sIZEXL; }
        }
        public int SIZE62
        {
            set { sIZE62 = value; }
            get { return sIZE62; }
        }
        public int QTY_BALANCE
        {
            set { qTY_BALANCE = value; }
            get { return qTY_BALANCE; }
        }
        #endregion

    }
}
