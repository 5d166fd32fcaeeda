/*
 * Represents one shipping box of an order with its freight, carrier, status flags, weight,
 * warehouse, tracking number and the list of SHIP_BOX_LINEInfo items packed in it. Properties are
 * direct field wrappers. The ten-argument constructor fills the box header except SHIPPED and
 * INVOICED, and neither constructor creates the Lines list or sets Quatity.
 */
using System;
using System.Collections.Generic;

namespace Rallato.OBROTIX.Model
{
    /// <summary>
    /// SHIP_BOXInfo:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class SHIP_BOXInfo
    {
        /// <summary>
        /// All strings start null, numbers 0, UPDATE_DATE DateTime.MinValue and Lines null.
        /// </summary>
        public SHIP_BOXInfo()
        { }
        #region Model
        private int wORK_ORDER_ID;
        private string bOX_ID;
        private double fREIGHT;
        private string cARRIER;
        private string sHIPPED;
        private string iNVOICED;
        private string rEPORTED;
        private string wEIGHT_UNIT;
        /// <summary>
        /// WEIGHT is a string here, not a number, so arithmetic on it needs parsing first, and the
        /// caller must handle a null or non-numeric value.
        /// </summary>
        private string wEIGHT;
        private string wAREHOUSE;
        private string tRACKING_ID;
        private DateTime uPDATE_DATE;
        /// <summary>
        /// 销售单内部标识号
        /// </summary>
        public int WORK_ORDER_ID
        {
            set { wORK_ORDER_ID = value; }
            get { return wORK_ORDER_ID; }
        }
       
        /// <summary>
        /// 箱号
        /// </summary>
        public string BOX_ID
        {
            set { bOX_ID = value; }
            get { return bOX_ID; }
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
        /// 已发货标识(Y/N)
        /// </summary>
        public string SHIPPED
        {
            // SHIPPED, INVOICED and REPORTED are text flags; after the parameterized constructor
            // SHIPPED and INVOICED are still null, so a check for a "not shipped" value does not
            // match a box built that way.
            set { sHIPPED = value; }
            get { return sHIPPED; }
        }
        /// <summary>
        /// 已开帐单标识(Y/N)
        /// </summary>
        public string INVOICED
        {
            set { iNVOICED = value; }
            get { return iNVOICED; }
        }
        /// <summary>
        /// 已开发货单标识(Y/N)
        /// </summary>
        public string REPORTED
        {
            set { rEPORTED = value; }
            get { return rEPORTED; }
        }
        /// <summary>
        /// 重量单位
        /// </summary>
        public string WEIGHT_UNIT
        {
            set { wEIGHT_UNIT = value; }
            get { return wEIGHT_UNIT; }
        }
        /// <summary>
        /// 重量
        /// </summary>
        public string WEIGHT
        {
            set { wEIGHT = value; }
            get { return wEIGHT; }
        }
        /// <summary>
        /// 仓库
        /// </summary>
        public string WAREHOUSE
        {
            set { wAREHOUSE = value; }
            get { return wAREHOUSE; }
        }
        /// <summary>
        /// 货物跟踪号
        /// </summary>
        public string TRACKING_ID
        {
            set { tRACKING_ID = value; }
            get { return tRACKING_ID; }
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
        /// 装箱行
        /// </summary>
        public IList<SHIP_BOX_LINEInfo> Lines
        {
            // Stores and returns the same list reference; adding a line through the getter changes
            // this box's list directly.
            set { lines = value; }
            get { return lines; }
        }
        #endregion Model

        /// <summary>
        /// Quatity is a public field outside the property pattern; it is not derived from Lines, so
        /// it stays 0 until a caller assigns it.
        /// </summary>
        public int Quatity;
        private IList<SHIP_BOX_LINEInfo> lines;

        /// <summary>
        /// wORK_RDER_ID is stored into wORK_ORDER_ID; the six string parameters from cARRIER to
        /// tRACKING_ID can be swapped without a compile error.
        /// </summary>
        public SHIP_BOXInfo(int wORK_RDER_ID, string bOX_ID, double fREIGHT, string cARRIER, string rEPORTED, string wEIGHT_UNIT, string wEIGHT, string wAREHOUSE, string tRACKING_ID, DateTime uPDATE_DATE)
        {
            this.wORK_ORDER_ID = wORK_RDER_ID;
            this.bOX_ID = bOX_ID;
            this.fREIGHT = fREIGHT;
            this.cARRIER = cARRIER;
            this.rEPORTED = rEPORTED;
            this.wEIGHT_UNIT = wEIGHT_UNIT;
            this.wEIGHT = wEIGHT;
            this.wAREHOUSE = wAREHOUSE;
            this.tRACKING_ID = tRACKING_ID;
            this.uPDATE_DATE = uPDATE_DATE;
        }
    }
}
