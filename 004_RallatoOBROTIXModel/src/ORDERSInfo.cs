/*
 * Holds one sales order header together with its detail lines. The header is 32 scalar fields
 * exposed as plain get/set properties, covering keys, order type and method, customer PO, dates,
 * sales staff, quantity, money amounts, carrier, commission rates, status and operator data. The
 * Lines property adds a list of ORDER_LINEInfo objects on top of that. Neither constructor sets
 * the lines, so they are attached through the Lines setter after the header is built.
 */
using System;
using System.Collections.Generic;

namespace Rallato.OBROTIX.Model
{
    /// <summary>
    /// ORDERSInfo:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class ORDERSInfo
    {
        /// <summary>
        /// Strings start null, numbers 0, the six DateTime fields DateTime.MinValue and Lines null.
        /// </summary>
        public ORDERSInfo()
        { }
        #region Model
        /// <summary>
        /// Under [Serializable] binary serialization records these private fields by name, so
        /// renaming one changes the stored form.
        /// </summary>
        private int oRDER_ID;
        private string cOMPANY_ID;
        private int sUB_ID;
        private string oRDER_TYPE;
        private string oRDER_METHOD;
        private string cUSTOMER_PO;
        private DateTime oRDER_DATE;
        private DateTime sHIP_DATE;
        /// <summary>
        /// CANCEL_DATE and CASH_DATE are non-nullable DateTime, so an order that was never
        /// cancelled or paid still carries a value, DateTime.MinValue when left unset; callers must
        /// compare against that rather than null.
        /// </summary>
        private DateTime cANCEL_DATE;
        private DateTime cASH_DATE;
        private string pRIMARY_SALES;
        private string sECOND_SALES;
        /// <summary>
        /// QUANTITY and AMOUNT are stored header values; adding or removing entries in Lines does
        /// not change them, so whoever edits lines must update them too.
        /// </summary>
        private int qUANTITY;
        private double aMOUNT;
        private double fREIGHT;
        private string cARRIER;
        private double dISCOUNT;
        private string tERM;
        /// <summary>
        /// PAID_AMOUNT is kept apart from AMOUNT, FREIGHT and DISCOUNT; any balance due is left for
        /// callers to compute from these doubles.
        /// </summary>
        private double pAID_AMOUNT;
        private string pRIORITY;
        private string pACKING;
        private string sTOCK;
        /// <summary>
        /// The two commission rates are held on the order as plain doubles; changing them here does
        /// not touch any other record.
        /// </summary>
        private double pRIMARY_COMMISSION;
        private double sECOND_COMMISSION;
        /// <summary>
        /// DROPSHIP is text, not bool, and defaults to null.
        /// </summary>
        private string dROPSHIP;
        private string eXPO_ID;
        /// <summary>
        /// STATUS is free text; the setter accepts any string, so values outside the documented set
        /// are stored as given, and comparisons under default string equality are exact and
        /// case-sensitive.
        /// </summary>
        private string sTATUS;
        private string eNTERED_BY;
        private DateTime cOMPLETE_DATE;
        private DateTime uPDATE_DATE;
        private string uSER_ID;
        private string iNSTRUCTION;
        /// <summary>
        /// 内部标识号
        /// </summary>
        public int ORDER_ID
        {
            set { oRDER_ID = value; }
            get { return oRDER_ID; }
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
        /// 销售单类型
        /// </summary>
        public string ORDER_TYPE
        {
            set { oRDER_TYPE = value; }
            get { return oRDER_TYPE; }
        }
        /// <summary>
        /// 销售方法(送货/自取)
        /// </summary>
        public string ORDER_METHOD
        {
            set { oRDER_METHOD = value; }
            get { return oRDER_METHOD; }
        }
        /// <summary>
        /// 客户订购单号
        /// </summary>
        public string CUSTOMER_PO
        {
            set { cUSTOMER_PO = value; }
            get { return cUSTOMER_PO; }
        }
        /// <summary>
        /// 订货日期
        /// </summary>
        public DateTime ORDER_DATE
        {
            set { oRDER_DATE = value; }
            get { return oRDER_DATE; }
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
        /// 取消日期
        /// </summary>
        public DateTime CANCEL_DATE
        {
            set { cANCEL_DATE = value; }
            get { return cANCEL_DATE; }
        }
        /// <summary>
        /// 付清日期
        /// </summary>
        public DateTime CASH_DATE
        {
            set { cASH_DATE = value; }
            get { return cASH_DATE; }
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
        /// 数量
        /// </summary>
        public int QUANTITY
        {
            set { qUANTITY = value; }
            get { return qUANTITY; }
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
        /// 承运标准名称
        /// </summary>
        public string CARRIER
        {
            set { cARRIER = value; }
            get { return cARRIER; }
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
        /// 到期日
        /// </summary>
        public string TERM
        {
            // TERM is a string, so no date computation happens on it; the order's dates are the
            // separate DateTime fields.
            set { tERM = value; }
            get { return tERM; }
        }
        /// <summary>
        /// 已支付金额
        /// </summary>
        public double PAID_AMOUNT
        {
            set { pAID_AMOUNT = value; }
            get { return pAID_AMOUNT; }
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
        /// 包装类型
        /// </summary>
        public string PACKING
        {
            set { pACKING = value; }
            get { return pACKING; }
        }
        /// <summary>
        /// 战术单类型
        /// </summary>
        public string STOCK
        {
            set { sTOCK = value; }
            get { return sTOCK; }
        }
        /// <summary>
        /// 首位销售佣金率
        /// </summary>
        public double PRIMARY_COMMISSION
        {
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
        /// 直送客户标记
        /// </summary>
        public string DROPSHIP
        {
            set { dROPSHIP = value; }
            get { return dROPSHIP; }
        }
        /// <summary>
        /// 展会标识
        /// </summary>
        public string EXPO_ID
        {
            set { eXPO_ID = value; }
            get { return eXPO_ID; }
        }
        /// <summary>
        /// 状态(run/complete/cancel/suspend)
        /// </summary>
        public string STATUS
        {
            set { sTATUS = value; }
            get { return sTATUS; }
        }
        /// <summary>
        /// 录入员工
        /// </summary>
        public string ENTERED_BY
        {
            set { eNTERED_BY = value; }
            get { return eNTERED_BY; }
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
        /// 操作员编号
        /// </summary>
        public string USER_ID
        {
            set { uSER_ID = value; }
            get { return uSER_ID; }
        }
        /// <summary>
        /// 指导
        /// </summary>
        public string INSTRUCTION
        {
            // INSTRUCTION is one free-text string with no length limit enforced here.
            set { iNSTRUCTION = value; }
            get { return iNSTRUCTION; }
        }

        /// <summary>
        /// 销售单明细
        /// </summary>
        public IList<ORDER_LINEInfo> Lines
        {
            // The setter keeps the list reference itself, so later changes through the caller's
            // list show up here, and the getter hands out that same list.
            set { lines = value; }
            get { return lines; }
        }
        #endregion Model
        /// <summary>
        /// Declared after the region but serialized with the rest of the fields; it stays null
        /// until Lines is assigned, so code iterating order.Lines must check for null first.
        /// </summary>
        private IList<ORDER_LINEInfo> lines;

        /// <summary>
        /// Takes the 32 scalar values in field order and leaves Lines null; the four adjacent
        /// DateTime parameters from oRDER_DATE to cASH_DATE and the runs of doubles can be swapped
        /// without a compile error.
        /// </summary>
        public ORDERSInfo(int oRDER_ID, string cOMPANY_ID, int sUB_ID, string oRDER_TYPE, string oRDER_METHOD, string cUSTOMER_PO, DateTime oRDER_DATE, DateTime sHIP_DATE, DateTime cANCEL_DATE, DateTime cASH_DATE, string pRIMARY_SALES, string sECOND_SALES, int qUANTITY, double aMOUNT, double fREIGHT, string cARRIER, double dISCOUNT, string tERM, double pAID_AMOUNT, string pRIORITY, string pACKING, string sTOCK, double pRIMARY_COMMISSION, double sECOND_COMMISSION, string dROPSHIP, string eXPO_ID, string sTATUS, string eNTERED_BY, DateTime cOMPLETE_DATE, DateTime uPDATE_DATE, string uSER_ID, string iNSTRUCTION)
        {
            this.oRDER_ID = oRDER_ID;
            this.cOMPANY_ID = cOMPANY_ID;
            this.sUB_ID = sUB_ID;
            this.oRDER_TYPE = oRDER_TYPE;
            this.oRDER_METHOD = oRDER_METHOD;
            this.cUSTOMER_PO = cUSTOMER_PO;
            this.oRDER_DATE = oRDER_DATE;
            this.sHIP_DATE = sHIP_DATE;
            this.cANCEL_DATE = cANCEL_DATE;
            this.cASH_DATE = cASH_DATE;
            this.pRIMARY_SALES = pRIMARY_SALES;
            this.sECOND_SALES = sECOND_SALES;
            this.qUANTITY = qUANTITY;
            this.aMOUNT = aMOUNT;
            this.fREIGHT = fREIGHT;
            this.cARRIER = cARRIER;
            this.dISCOUNT = dISCOUNT;
            this.tERM = tERM;
            this.pAID_AMOUNT = pAID_AMOUNT;
            this.pRIORITY = pRIORITY;
            this.pACKING = pACKING;
            this.sTOCK = sTOCK;
            this.pRIMARY_COMMISSION = pRIMARY_COMMISSION;
            this.sECOND_COMMISSION = sECOND_COMMISSION;
            this.dROPSHIP = dROPSHIP;
            this.eXPO_ID = eXPO_ID;
            this.sTATUS = sTATUS;
            this.eNTERED_BY = eNTERED_BY;
            this.cOMPLETE_DATE = cOMPLETE_DATE;
            this.uPDATE_DATE = uPDATE_DATE;
            this.uSER_ID = uSER_ID;
            this.iNSTRUCTION = iNSTRUCTION;
        }
    }
}
