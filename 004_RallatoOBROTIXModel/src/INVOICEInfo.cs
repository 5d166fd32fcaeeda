/*
 * Carries one invoice row: its keys (invoice, company, sub id, order), sales staff, carrier,
 * dates, money amounts, commission rates, accounting period, status flags, box count and two
 * notes. Every property is a direct get/set over a private field, so no amount is derived from
 * another and no flag is validated. An instance is filled either by setting properties after the
 * empty constructor or by the 32-argument constructor, which assigns every field in declaration
 * order.
 */
using System;

namespace Rallato.OBROTIX.Model
{
    /// <summary>
    /// INVOICEInfo:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class INVOICEInfo
    {
        /// <summary>
        /// Strings start null, numbers 0 and the five DateTime fields DateTime.MinValue, so an
        /// unset SHIP_DATE or COMPLETE_DATE reads as 0001-01-01 rather than as missing.
        /// </summary>
        public INVOICEInfo()
        { }
        #region Model
        /// <summary>
        /// ORDER_ID holds a plain int with no reference to an ORDERSInfo object; fetching the
        /// matching order is up to the caller, and nothing here checks that such an order exists.
        /// </summary>
        private int iNVOICE_ID;
        private string cOMPANY_ID;
        private int sUB_ID;
        private int oRDER_ID;
        private string pO;
        private string pRIMARY_SALES;
        private string sECOND_SALES;
        private string cARRIER;
        /// <summary>
        /// SHIP_DATE, INVOICE_DATE and DUE_DATE are independent values; no ordering between them is
        /// enforced.
        /// </summary>
        private DateTime sHIP_DATE;
        private DateTime iNVOICE_DATE;
        private DateTime dUE_DATE;
        /// <summary>
        /// The money fields are double, so sums built from them use binary floating point: adding
        /// 0.1 and 0.2 yields 0.30000000000000004, and equality tests on totals need rounding or a
        /// tolerance.
        /// </summary>
        private double aMOUNT;
        private double fREIGHT;
        private double tAX;
        private double hANDLING_FEE;
        private double pAID_AMOUNT;
        private double dISCOUNT;
        private double tOTAL_AMOUNT;
        private string tERM;
        private string pRIORITY;
        private double pRIMARY_COMMISSION;
        private double sECOND_COMMISSION;
        private int aCCOUNTING_PERIOD;
        private string aR;
        private string pRINTED;
        private string cOMPLETE;
        private string dROPSHIP;
        private int bOXES;
        private DateTime cOMPLETE_DATE;
        /// <summary>
        /// UPDATE_DATE is not refreshed by any setter here; whoever changes the object must set it
        /// explicitly.
        /// </summary>
        private DateTime uPDATE_DATE;
        private string nOTE1;
        private string nOTE2;
        /// <summary>
        /// 帐单号
        /// </summary>
        public int INVOICE_ID
        {
            set { iNVOICE_ID = value; }
            get { return iNVOICE_ID; }
        }
        /// <summary>
        /// 公司号
        /// </summary>
        public string COMPANY_ID
        {
            set { cOMPANY_ID = value; }
            get { return cOMPANY_ID; }
        }
        /// <summary>
        /// 公司内编
        /// </summary>
        public int SUB_ID
        {
            set { sUB_ID = value; }
            get { return sUB_ID; }
        }
        /// <summary>
        /// 销售单内部标识号
        /// </summary>
        public int ORDER_ID
        {
            set { oRDER_ID = value; }
            get { return oRDER_ID; }
        }
        public string PO
        {
            set { pO = value; }
            get { return pO; }
        }
        /// <summary>
        /// 员工编号
        /// </summary>
        public string PRIMARY_SALES
        {
            set { pRIMARY_SALES = value; }
            get { return pRIMARY_SALES; }
        }
        /// <summary>
        /// 员工编号2
        /// </summary>
        public string SECOND_SALES
        {
            set { sECOND_SALES = value; }
            get { return sECOND_SALES; }
        }
        /// <summary>
        /// 承运标准名称
        /// </summary>
        public string CARRIER
        {
            set { cARRIER = value; }
            get { return cARRIER; }
        }
        /// <summary>
        /// 发货日期
        /// </summary>
        public DateTime SHIP_DATE
        {
            set { sHIP_DATE = value; }
            get { return sHIP_DATE; }
        }
        /// <summary>
        /// 发生日期
        /// </summary>
        public DateTime INVOICE_DATE
        {
            set { iNVOICE_DATE = value; }
            get { return iNVOICE_DATE; }
        }
        /// <summary>
        /// 到期日
        /// </summary>
        public DateTime DUE_DATE
        {
            set { dUE_DATE = value; }
            get { return dUE_DATE; }
        }
        /// <summary>
        /// 金额
        /// </summary>
        public double AMOUNT
        {
            set { aMOUNT = value; }
            get { return aMOUNT; }
        }
        /// <summary>
        /// 运费金额
        /// </summary>
        public double FREIGHT
        {
            set { fREIGHT = value; }
            get { return fREIGHT; }
        }
        /// <summary>
        /// 销售税金额
        /// </summary>
        public double TAX
        {
            set { tAX = value; }
            get { return tAX; }
        }
        public double HANDLING_FEE
        {
            set { hANDLING_FEE = value; }
            get { return hANDLING_FEE; }
        }
        public double PAID_AMOUNT
        {
            set { pAID_AMOUNT = value; }
            get { return pAID_AMOUNT; }
        }
        /// <summary>
        /// 销售折扣
        /// </summary>
        public double DISCOUNT
        {
            set { dISCOUNT = value; }
            get { return dISCOUNT; }
        }
        /// <summary>
        /// 总计
        /// </summary>
        public double TOTAL_AMOUNT
        {
            // TOTAL_AMOUNT is stored, not computed: changing AMOUNT, FREIGHT, TAX, HANDLING_FEE or
            // DISCOUNT leaves it as it was, so a caller that edits those must reset it too.
            set { tOTAL_AMOUNT = value; }
            get { return tOTAL_AMOUNT; }
        }
        /// <summary>
        /// 到期日
        /// </summary>
        public string TERM
        {
            // TERM is a string, so no due-date arithmetic happens on it; DUE_DATE is the separate
            // DateTime field.
            set { tERM = value; }
            get { return tERM; }
        }
        /// <summary>
        /// 工作优先权
        /// </summary>
        public string PRIORITY
        {
            set { pRIORITY = value; }
            get { return pRIORITY; }
        }
        /// <summary>
        /// 首位销售佣金率
        /// </summary>
        public double PRIMARY_COMMISSION
        {
            // PRIMARY_COMMISSION and SECOND_COMMISSION hold plain double values with no link to
            // any COMMISSIONInfo, so changing a commission record does not alter an invoice
            // already in memory.
            set { pRIMARY_COMMISSION = value; }
            get { return pRIMARY_COMMISSION; }
        }
        /// <summary>
        /// 次位销售佣金率
        /// </summary>
        public double SECOND_COMMISSION
        {
            set { sECOND_COMMISSION = value; }
            get { return sECOND_COMMISSION; }
        }
        /// <summary>
        /// 统计期间
        /// </summary>
        public int ACCOUNTING_PERIOD
        {
            set { aCCOUNTING_PERIOD = value; }
            get { return aCCOUNTING_PERIOD; }
        }
        /// <summary>
        /// 应收款记录标志(Y/N)
        /// </summary>
        public string AR
        {
            // AR, PRINTED, COMPLETE and DROPSHIP hold flag text rather than bool; a null string,
            // the default, matches neither a yes nor a no value, so callers testing these must
            // treat null as its own case.
            set { aR = value; }
            get { return aR; }
        }
        /// <summary>
        /// 已打印标志(Y/N)
        /// </summary>
        public string PRINTED
        {
            set { pRINTED = value; }
            get { return pRINTED; }
        }
        /// <summary>
        /// 完成发货标志(Y/N)
        /// </summary>
        public string COMPLETE
        {
            set { cOMPLETE = value; }
            get { return cOMPLETE; }
        }
        /// <summary>
        /// 直送客户标志(Y/N)
        /// </summary>
        public string DROPSHIP
        {
            set { dROPSHIP = value; }
            get { return dROPSHIP; }
        }
        /// <summary>
        /// 箱数
        /// </summary>
        public int BOXES
        {
            // BOXES is a stored count and is not tied to any collection of boxes on this object.
            set { bOXES = value; }
            get { return bOXES; }
        }
        /// <summary>
        /// 完成日期
        /// </summary>
        public DateTime COMPLETE_DATE
        {
            set { cOMPLETE_DATE = value; }
            get { return cOMPLETE_DATE; }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UPDATE_DATE
        {
            set { uPDATE_DATE = value; }
            get { return uPDATE_DATE; }
        }
        /// <summary>
        /// NOTE1 and NOTE2 are two separate free-text strings; nothing here joins them or limits
        /// their length.
        /// </summary>
        public string NOTE1
        {
            set { nOTE1 = value; }
            get { return nOTE1; }
        }
        public string NOTE2
        {
            set { nOTE2 = value; }
            get { return nOTE2; }
        }
        #endregion Model

        /// <summary>
        /// Thirty-two positional arguments in field order; long runs of equal types, such as the
        /// seven doubles from aMOUNT to tOTAL_AMOUNT and the four flag strings from aR to dROPSHIP,
        /// mean a shifted argument compiles and lands in the wrong field.
        /// </summary>
        public INVOICEInfo(int iNVOICE_ID,string cOMPANY_ID ,int sUB_ID ,int oRDER_ID ,string pO ,string pRIMARY_SALES ,string sECOND_SALES ,string cARRIER ,DateTime sHIP_DATE ,DateTime iNVOICE_DATE ,DateTime dUE_DATE ,double aMOUNT ,double fREIGHT ,double tAX ,double hANDLING_FEE ,double pAID_AMOUNT ,double dISCOUNT ,double tOTAL_AMOUNT ,string tERM ,string pRIORITY ,double pRIMARY_COMMISSION ,double sECOND_COMMISSION ,int aCCOUNTING_PERIOD ,string aR ,string pRINTED ,string cOMPLETE ,string dROPSHIP ,int bOXES ,DateTime cOMPLETE_DATE ,DateTime uPDATE_DATE ,string nOTE1 ,string nOTE2)
        {
            this.iNVOICE_ID = iNVOICE_ID;
            this.cOMPANY_ID = cOMPANY_ID;
            this.sUB_ID = sUB_ID;
            this.oRDER_ID = oRDER_ID;
            this.pO = pO;
            this.pRIMARY_SALES = pRIMARY_SALES;
            this.sECOND_SALES = sECOND_SALES;
            this.cARRIER = cARRIER;
            this.sHIP_DATE = sHIP_DATE;
            this.iNVOICE_DATE = iNVOICE_DATE;
            this.dUE_DATE = dUE_DATE;
            this.aMOUNT = aMOUNT;
            this.fREIGHT = fREIGHT;
            this.tAX = tAX;
            this.hANDLING_FEE = hANDLING_FEE;
            this.pAID_AMOUNT = pAID_AMOUNT;
            this.dISCOUNT = dISCOUNT;
            this.tOTAL_AMOUNT = tOTAL_AMOUNT;
            this.tERM = tERM;
            this.pRIORITY = pRIORITY;
            this.pRIMARY_COMMISSION = pRIMARY_COMMISSION;
            this.sECOND_COMMISSION = sECOND_COMMISSION;
            this.aCCOUNTING_PERIOD = aCCOUNTING_PERIOD;
            this.aR = aR;
            this.pRINTED = pRINTED;
            this.cOMPLETE = cOMPLETE;
            this.dROPSHIP = dROPSHIP;
            this.bOXES = bOXES;
            this.cOMPLETE_DATE = cOMPLETE_DATE;
            this.uPDATE_DATE = uPDATE_DATE;
            this.nOTE1 = nOTE1;
            this.nOTE2 = nOTE2;
        }
    }
}
