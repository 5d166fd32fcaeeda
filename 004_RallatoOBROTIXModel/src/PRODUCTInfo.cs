/*
 * Holds one product record as plain properties: identity codes, supplier details, a group of
 * descriptive strings, several flags, price and cost figures, dates, an image and free text. Only
 * this class and CUSTOMER_PRICEInfo give fields initializers. Here COLORED, A_SET, PACKAGING and
 * MEASUREMENT start as "N", PIECES starts at 0 and IMAGE starts as a one-element byte array. Those
 * defaults last only when the empty constructor is used. The thirty-five-argument constructor runs
 * after them and overwrites every property, the defaulted ones included. No property validates,
 * trims or derives anything.
 */
using System;

namespace Rallato.OBROTIX.Model
{
    public class PRODUCTInfo
    {
        #region Constructor
        public PRODUCTInfo()
        {
        }
        /// <summary>
        /// Every argument is assigned, so a caller who wants the "N" flag defaults or the one-byte
        /// image must pass them explicitly. Passing null for IMAGE, for instance, stores null and
        /// drops the one-element array. Parameters repeat types in long runs, such as the strings
        /// from SUPPLIER through EDGE_TRIM and the doubles PRICE, COST and AVERAGE_COST. A shifted
        /// argument therefore compiles and lands in the wrong property.
        /// </summary>
        public PRODUCTInfo(
            string SKU,
            string UPC_CODE,
            string CHECKSUM,
            string SUPPLIER,
            string SUPPLIER_SKU,
            string PRODUCT_LINE,
            string BRAND,
            string BODY,
            string BLOCK,
            string FLANGE,
            string BRIM,
            string BAND,
            string EDGE_TRIM,
            string NAME,
            string SELLABLE,
            string SIZEABLE,
            string COLORED,
            string A_SET,
            int PIECES,
            string PACKAGING,
            string MEASUREMENT,
            string UNIT,
            double PRICE,
            double COST,
            double AVERAGE_COST,
            string SELL_UNIT,
            DateTime START_DATE,
            DateTime END_DATE,
            DateTime UPDATE_DATE,
            string USER_ID,
            Byte[] IMAGE,
            string TAG_LINE_1,
            string TAG_LINE_2,
            string DESCRIPTION,
            string COMMENT)
        {
            this.SKU = SKU;
            this.UPC_CODE = UPC_CODE;
            this.CHECKSUM = CHECKSUM;
            this.SUPPLIER = SUPPLIER;
            this.SUPPLIER_SKU = SUPPLIER_SKU;
            this.PRODUCT_LINE = PRODUCT_LINE;
            this.BRAND = BRAND;
            this.BODY = BODY;
            this.BLOCK = BLOCK;
            this.FLANGE = FLANGE;
            this.BRIM = BRIM;
            this.BAND = BAND;
            this.EDGE_TRIM = EDGE_TRIM;
            this.NAME = NAME;
            this.SELLABLE = SELLABLE;
            this.SIZEABLE = SIZEABLE;
            this.COLORED = COLORED;
            this.A_SET = A_SET;
            this.PIECES = PIECES;
            this.PACKAGING = PACKAGING;
            this.MEASUREMENT = MEASUREMENT;
            this.UNIT = UNIT;
            this.PRICE = PRICE;
            this.COST = COST;
            this.AVERAGE_COST = AVERAGE_COST;
            this.SELL_UNIT = SELL_UNIT;
            this.START_DATE = START_DATE;
            this.END_DATE = END_DATE;
            this.UPDATE_DATE = UPDATE_DATE;
            this.USER_ID = USER_ID;
            this.IMAGE = IMAGE;
            this.TAG_LINE_1 = TAG_LINE_1;
            this.TAG_LINE_2 = TAG_LINE_2;
            this.DESCRIPTION = DESCRIPTION;
            this.COMMENT = COMMENT;
        }

        #endregion

        #region Model
        /// <summary>
        /// Every field without an initializer takes its type default: null for strings, 0 for
        /// PRICE, COST and AVERAGE_COST, and DateTime.MinValue for the dates.
        /// </summary>
        private string _sku;
        private string _upc_code;
        private string _checksum;
        private string _supplier;
        private string _supplier_sku;
        private string _product_line;
        private string _brand;
        private string _body;
        private string _block;
        private string _flange;
        private string _brim;
        private string _band;
        private string _edge_trim;
        private string _name;
        /// <summary>
        /// SELLABLE and SIZEABLE have no initializer, so after the empty constructor they read
        /// null, not "N" like the flag fields below.
        /// </summary>
        private string _sellable;
        private string _sizeable;
        /// <summary>
        /// These four flag strings default to "N", and PIECES defaults to 0, before any constructor
        /// body runs. The full constructor replaces them; the empty one keeps them.
        /// </summary>
        private string _colored = "N";
        private string _a_set = "N";
        private int _pieces = 0;
        private string _packaging = "N";
        private string _measurement = "N";
        private string _unit;
        private double _price;
        private double _cost;
        private double _average_cost;
        private string _sell_unit;
        private DateTime _start_date;
        private DateTime _end_date;
        private DateTime _update_date;
        private string _user_id;
        /// <summary>
        /// This starts as a new one-element array holding a single zero byte, so IMAGE is non-null
        /// after the empty constructor. Each instance gets its own array.
        /// </summary>
        private byte[] _image  = new byte[1];
        private string _tag_line_1;
        private string _tag_line_2;
        private string _description;
        private string _comment;

        public string SKU
        {
            set { _sku = value; }
            get { return _sku; }
        }
        public string UPC_CODE
        {
            set { _upc_code = value; }
            get { return _upc_code; }
        }
        public string CHECKSUM
        {
            set { _checksum = value; }
            get { return _checksum; }
        }
        public string SUPPLIER
        {
            set { _supplier = value; }
            get { return _supplier; }
        }
        public string SUPPLIER_SKU
        {
            set { _supplier_sku = value; }
            get { return _supplier_sku; }
        }
        public string PRODUCT_LINE
        {
            set { _product_line = value; }
            get { return _product_line; }
        }
        public string BRAND
        {
            set { _brand = value; }
            get { return _brand; }
        }
        public string BODY
        {
            set { _body = value; }
            get { return _body; }
        }
        public string BLOCK
        {
            set { _block = value; }
            get { return _block; }
        }
        public string FLANGE
        {
            set { _flange = value; }
            get { return _flange; }
        }
        public string BRIM
        {
            set { _brim = value; }
            get { return _brim; }
        }
        public string BAND
        {
            set { _band = value; }
            get { return _band; }
        }
        public string EDGE_TRIM
        {
            set { _edge_trim = value; }
            get { return _edge_trim; }
        }
        public string NAME
        {
            set { _name = value; }
            get { return _name; }
        }
        public string SELLABLE
        {
            set { _sellable = value; }
            get { return _sellable; }
        }
        public string SIZEABLE
        {
            set { _sizeable = value; }
            get { return _sizeable; }
        }
        public string COLORED
        {
            set { _colored = value; }
            get { return _colored; }
        }
        /// <summary>
        /// A_SET and PIECES are independent properties; setting one never changes the other.
        /// </summary>
        public string A_SET
        {
            set { _a_set = value; }
            get { return _a_set; }
        }
        public int PIECES
        {
            set { _pieces = value; }
            get { return _pieces; }
        }
        public string PACKAGING
        {
            set { _packaging = value; }
            get { return _packaging; }
        }
        public string MEASUREMENT
        {
            set { _measurement = value; }
            get { return _measurement; }
        }
        /// <summary>
        /// UNIT has no default here, unlike CUSTOMER_PRICEInfo.UNIT, which starts as "EACH". It
        /// stays null until set.
        /// </summary>
        public string UNIT
        {
            set { _unit = value; }
            get { return _unit; }
        }
        public double PRICE
        {
            set { _price = value; }
            get { return _price; }
        }
        public double COST
        {
            set { _cost = value; }
            get { return _cost; }
        }
        /// <summary>
        /// AVERAGE_COST is stored as given; it is not computed from COST or from any other value in
        /// this class.
        /// </summary>
        public double AVERAGE_COST
        {
            set { _average_cost = value; }
            get { return _average_cost; }
        }
        public string SELL_UNIT
        {
            set { _sell_unit = value; }
            get { return _sell_unit; }
        }
        /// <summary>
        /// START_DATE and END_DATE are separate DateTime values, with no check that one precedes
        /// the other. When unset, both read DateTime.MinValue.
        /// </summary>
        public DateTime START_DATE
        {
            set { _start_date = value; }
            get { return _start_date; }
        }
        public DateTime END_DATE
        {
            set { _end_date = value; }
            get { return _end_date; }
        }
        public DateTime UPDATE_DATE
        {
            set { _update_date = value; }
            get { return _update_date; }
        }
        public string USER_ID
        {
            set { _user_id = value; }
            get { return _user_id; }
        }
        /// <summary>
        /// Get and set pass the array reference itself. A caller that edits the returned array, or
        /// keeps editing the one it assigned, changes this object's image in place.
        /// </summary>
        public byte[] IMAGE
        {
            set { _image = value; }
            get { return _image; }
        }
        public string TAG_LINE_1
        {
            set { _tag_line_1 = value; }
            get { return _tag_line_1; }
        }
        public string TAG_LINE_2
        {
            set { _tag_line_2 = value; }
            get { return _tag_line_2; }
        }
        public string DESCRIPTION
        {
            set { _description = value; }
            get { return _description; }
        }
        public string COMMENT
        {
            set { _comment = value; }
            get { return _comment; }
        }
        #endregion Model

    }
}
