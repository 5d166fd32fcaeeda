/*
 * Holds one order line: ORDER_ID and ORDER_LINE_ID, a SKU, sixteen int SIZE fields, three
 * descriptive strings, QUANTITY, four double amounts, UNIT, QTY_BALANCE and COMPLETE_DATE. Each
 * property only reads or writes its private field, so no amount or count is derived from another
 * inside this class. The [Serializable] attribute makes the private fields part of any
 * binary-serialized form, so renaming one changes that form. Constructors come before the
 * properties here, which has no effect on behaviour.
 */
using System;

namespace Rallato.OBROTIX.Model
{
    /// <summary>
    /// 数据实体：ORDER_LINE
    /// </summary>
    [Serializable]
    public class ORDER_LINEInfo
    {
        #region 构造函数
        /// <summary>
        /// 数据实体类 ORDER_LINE 构造函数
        /// </summary>
        public ORDER_LINEInfo()
        { }
        #endregion

        #region 构造函数
        /// <summary>
        /// 数据实体类 ORDER_LINE 构造函数
        /// </summary>
        ///   <param name="oRDER_ID">表字段名 [ORDER_ID] 表字段描述</param>
        ///   <param name="oRDER_LINE_ID">表字段名 [ORDER_LINE_ID] 表字段描述</param>
        ///   <param name="sKU">表字段名 [SKU] 表字段描述</param>
        ///   <param name="sIZE63">表字段名 [SIZE63] 表字段描述</param>
        ///   <param name="sIZE64">表字段名 [SIZE64] 表字段描述</param>
        ///   <param name="sIZE65">表字段名 [SIZE65] 表字段描述</param>
        ///   <param name="sIZE66">表字段名 [SIZE66] 表字段描述</param>
        ///   <param name="sIZE67">表字段名 [SIZE67] 表字段描述</param>
        ///   <param name="sIZE70">表字段名 [SIZE70] 表字段描述</param>
        ///   <param name="sIZE71">表字段名 [SIZE71] 表字段描述</param>
        ///   <param name="sIZE72">表字段名 [SIZE72] 表字段描述</param>
        ///   <param name="sIZE73">表字段名 [SIZE73] 表字段描述</param>
        ///   <param name="sIZE74">表字段名 [SIZE74] 表字段描述</param>
        ///   <param name="sIZE75">表字段名 [SIZE75] 表字段描述</param>
        ///   <param name="sIZE76">表字段名 [SIZE76] 表字段描述</param>
        ///   <param name="sIZES">表字段名 [SIZES] 表字段描述</param>
        ///   <param name="sIZEM">表字段名 [SIZEM] 表字段描述</param>
        ///   <param name="sIZEL">表字段名 [SIZEL] 表字段描述</param>
        ///   <param name="sIZEXL">表字段名 [SIZEXL] 表字段描述</param>
        ///   <param name="cOLOR">表字段名 [COLOR] 表字段描述</param>
        ///   <param name="eDIGE_TRIM">表字段名 [EDIGE_TRIM] 表字段描述</param>
        ///   <param name="cOOL_LOC">表字段名 [COOL_LOC] 表字段描述</param>
        ///   <param name="qUANTITY">表字段名 [QUANTITY] 表字段描述</param>
        ///   <param name="sOLD_PRICE">表字段名 [SOLD_PRICE] 表字段描述</param>
        ///   <param name="dISCOUNT">表字段名 [DISCOUNT] 表字段描述</param>
        ///   <param name="sUBTOTAL">表字段名 [SUBTOTAL] 表字段描述</param>
        ///   <param name="uNIT_PRICE">表字段名 [UNIT_PRICE] 表字段描述</param>
        ///   <param name="uNIT">表字段名 [UNIT] 表字段描述</param>
        ///   <param name="qTY_BALANCE">表字段名 [QTY_BALANCE] 表字段描述</param>
        ///   <param name="cOMPLETE_DATE">表字段名 [COMPLETE_DATE] 表字段描述</param>
        public ORDER_LINEInfo(int oRDER_ID,int oRDER_LINE_ID,string sKU,int sIZE63,int sIZE64,int sIZE65,int sIZE66,int sIZE67,int sIZE70,int sIZE71,int sIZE72,int sIZE73,int sIZE74,int sIZE75,int sIZE76,int sIZES,int sIZEM,int sIZEL,int sIZEXL,string cOLOR,string eDIGE_TRIM,string cOOL_LOC,int qUANTITY,double sOLD_PRICE,double dISCOUNT,double sUBTOTAL,double uNIT_PRICE,string uNIT,int qTY_BALANCE,DateTime cOMPLETE_DATE)
        {
            // The thirty arguments are positional and twenty of them are int, so a shift by one
            // among the SIZE arguments, or a swap of QUANTITY and QTY_BALANCE, compiles and lands
            // each value in its neighbour's field. Fields are assigned directly, so any setter
            // logic is skipped.
            this.oRDER_ID = oRDER_ID;
            this.oRDER_LINE_ID = oRDER_LINE_ID;
            this.sKU = sKU;
            // The size assignments mirror the parameter list one to one, numbered sizes first and
            // lettered ones after, so reordering the parameters requires reordering the matching
            // arguments at every call site.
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
            this.eDIGE_TRIM = eDIGE_TRIM;
            this.cOOL_LOC = cOOL_LOC;
            this.qUANTITY = qUANTITY;
            this.sOLD_PRICE = sOLD_PRICE;
            this.dISCOUNT = dISCOUNT;
            this.sUBTOTAL = sUBTOTAL;
            this.uNIT_PRICE = uNIT_PRICE;
            this.uNIT = uNIT;
            this.qTY_BALANCE = qTY_BALANCE;
            // This constructor requires a COMPLETE_DATE argument; only the empty constructor
            // leaves it at DateTime.MinValue.
            this.cOMPLETE_DATE = cOMPLETE_DATE;
        }
        #endregion
        #region C#属性定义

        /// <summary>
        /// ORDER_ID is a plain int defaulting to 0; nothing here checks that it refers to an
        /// existing order.
        /// </summary>
        private int oRDER_ID;
        public int ORDER_ID
        {
            set
            {
                oRDER_ID = value;
            }
            get
            {
                return oRDER_ID;
            }
        }



        /// <summary>
        /// ORDER_LINE_ID is stored per object; two lines may carry the same id, since no member
        /// compares lines.
        /// </summary>
        private int oRDER_LINE_ID;
        public int ORDER_LINE_ID
        {
            set
            {
                oRDER_LINE_ID = value;
            }
            get
            {
                return oRDER_LINE_ID;
            }
        }



        /// <summary>
        /// SKU is kept as given, including null on an object built with the empty constructor.
        /// </summary>
        private string sKU;
        public string SKU
        {
            set
            {
                sKU = value;
            }
            get
            {
                return sKU;
            }
        }



        /// <summary>
        /// Each SIZE property is an independent int that defaults to 0; no member sums them or
        /// compares the total with QUANTITY, so for example SIZE63 = 2 and SIZEM = 3 can sit beside
        /// any QUANTITY value.
        /// </summary>
        private int sIZE63;
        public int SIZE63
        {
            set
            {
                sIZE63 = value;
            }
            get
            {
                return sIZE63;
            }
        }



        private int sIZE64;
        public int SIZE64
        {
            set
            {
                sIZE64 = value;
            }
            get
            {
                return sIZE64;
            }
        }



        private int sIZE65;
        public int SIZE65
        {
            set
            {
                sIZE65 = value;
            }
            get
            {
                return sIZE65;
            }
        }



        private int sIZE66;
        public int SIZE66
        {
            set
            {
                sIZE66 = value;
            }
            get
            {
                return sIZE66;
            }
        }



        private int sIZE67;
        public int SIZE67
        {
            set
            {
                sIZE67 = value;
            }
            get
            {
                return sIZE67;
            }
        }



        /// <summary>
        /// After SIZE67 the numbered properties resume at SIZE70; there are no SIZE68 or SIZE69
        /// members, so code stepping through sizes by number has to skip those two.
        /// </summary>
        private int sIZE70;
        public int SIZE70
        {
            set
            {
                sIZE70 = value;
            }
            get
            {
                return sIZE70;
            }
        }



        private int sIZE71;
        public int SIZE71
        {
            set
            {
                sIZE71 = value;
            }
            get
            {
                return sIZE71;
            }
        }



        private int sIZE72;
        public int SIZE72
        {
            set
            {
                sIZE72 = value;
            }
            get
            {
                return sIZE72;
            }
        }



        private int sIZE73;
        public int SIZE73
        {
            set
            {
                sIZE73 = value;
            }
            get
            {
                return sIZE73;
            }
        }



        private int sIZE74;
        public int SIZE74
        {
            set
            {
                sIZE74 = value;
            }
            get
            {
                return sIZE74;
            }
        }



        private int sIZE75;
        public int SIZE75
        {
            set
            {
                sIZE75 = value;
            }
            get
            {
                return sIZE75;
            }
        }



        private int sIZE76;
        public int SIZE76
        {
            set
            {
                sIZE76 = value;
            }
            get
            {
                return sIZE76;
            }
        }



        /// <summary>
        /// SIZES, SIZEM, SIZEL and SIZEXL are ints like the numbered sizes; an object may hold
        /// non-zero numbered and lettered sizes at the same time, since no member relates them.
        /// </summary>
        private int sIZES;
        public int SIZES
        {
            set
            {
                sIZES = value;
            }
            get
            {
                return sIZES;
            }
        }



        private int sIZEM;
        public int SIZEM
        {
            set
            {
                sIZEM = value;
            }
            get
            {
                return sIZEM;
            }
        }



        private int sIZEL;
        public int SIZEL
        {
            set
            {
                sIZEL = value;
            }
            get
            {
                return sIZEL;
            }
        }



        private int sIZEXL;
        public int SIZEXL
        {
            set
            {
                sIZEXL = value;
            }
            get
            {
                return sIZEXL;
            }
        }



        /// <summary>
        /// COLOR, EDIGE_TRIM and COOL_LOC are free strings with no list of allowed values enforced
        /// here.
        /// </summary>
        private string cOLOR;
        public string COLOR
        {
            set
            {
                cOLOR = value;
            }
            get
            {
                return cOLOR;
            }
        }



        private string eDIGE_TRIM;
        public string EDIGE_TRIM
        {
            set
            {
                eDIGE_TRIM = value;
            }
            get
            {
                return eDIGE_TRIM;
            }
        }



        private string cOOL_LOC;
        public string COOL_LOC
        {
            set
            {
                cOOL_LOC = value;
            }
            get
            {
                return cOOL_LOC;
            }
        }



        /// <summary>
        /// QUANTITY accepts any int, including zero or negative values.
        /// </summary>
        private int qUANTITY;
        public int QUANTITY
        {
            set
            {
                qUANTITY = value;
            }
            get
            {
                return qUANTITY;
            }
        }



        /// <summary>
        /// SOLD_PRICE, DISCOUNT, SUBTOTAL and UNIT_PRICE are stored exactly as passed; nothing
        /// computes SUBTOTAL, so a line with QUANTITY 4 and UNIT_PRICE 2.5 keeps whatever SUBTOTAL
        /// the caller set rather than 10.
        /// </summary>
        private double sOLD_PRICE;
        public double SOLD_PRICE
        {
            set
            {
                sOLD_PRICE = value;
            }
            get
            {
                return sOLD_PRICE;
            }
        }



        /// <summary>
        /// DISCOUNT carries no unit of its own; whether it is read as an amount or a rate is
        /// decided by the code that reads it, not by this class.
        /// </summary>
        private double dISCOUNT;
        public double DISCOUNT
        {
            set
            {
                dISCOUNT = value;
            }
            get
            {
                return dISCOUNT;
            }
        }



        private double sUBTOTAL;
        public double SUBTOTAL
        {
            set
            {
                sUBTOTAL = value;
            }
            get
            {
                return sUBTOTAL;
            }
        }



        /// <summary>
        /// UNIT_PRICE is separate from SOLD_PRICE; setting one leaves the other unchanged.
        /// </summary>
        private double uNIT_PRICE;
        public double UNIT_PRICE
        {
            set
            {
                uNIT_PRICE = value;
            }
            get
            {
                return uNIT_PRICE;
            }
        }



        /// <summary>
        /// UNIT is a string, distinct from the double UNIT_PRICE, and is not checked against any
        /// list.
        /// </summary>
        private string uNIT;
        public string UNIT
        {
            set
            {
                uNIT = value;
            }
            get
            {
                return uNIT;
            }
        }



        /// <summary>
        /// QTY_BALANCE is set independently; this class neither decrements it nor recomputes it
        /// from QUANTITY.
        /// </summary>
        private int qTY_BALANCE;
        public int QTY_BALANCE
        {
            set
            {
                qTY_BALANCE = value;
            }
            get
            {
                return qTY_BALANCE;
            }
        }



        /// <summary>
        /// COMPLETE_DATE is non-nullable, so an object from the empty constructor reports
        /// DateTime.MinValue here until a date is assigned.
        /// </summary>
        private DateTime cOMPLETE_DATE;
        public DateTime COMPLETE_DATE
        {
            set
            {
                cOMPLETE_DATE = value;
            }
            get
            {
                return cOMPLETE_DATE;
            }
        }

        #endregion
    }
}
