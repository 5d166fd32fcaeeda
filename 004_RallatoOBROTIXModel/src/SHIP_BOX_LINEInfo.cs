/*
 * Models one item line inside a shipping box, keyed by work order, box id and line number, with
 * SKU, quantity, unit, price, discount and UPC code. It implements ICloneable so a line can be
 * duplicated field by field. It offers an empty constructor plus one that sets every field except
 * SOLD_PRICE and DISCOUNT.
 */
using System;

namespace Rallato.OBROTIX.Model
{
    /// <summary>
    /// SHIP_BOX_LINEInfo:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class SHIP_BOX_LINEInfo : ICloneable
    {
        #region Model
        /// <summary>
        /// Nothing here checks that WORK_ORDER_ID and BOX_ID agree with the SHIP_BOXInfo whose
        /// Lines list holds this line.
        /// </summary>
        private int wORK_ORDER_ID;
        private string bOX_ID;
        private int bOX_LINE_ID;
        private string sKU;
        private int qUANTITY;
        private string uNIT;
        private double sOLD_PRICE;
        private double dISCOUNT;
        private string uPC_CODE;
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
        /// 箱内行编
        /// </summary>
        public int BOX_LINE_ID
        {
            set { bOX_LINE_ID = value; }
            get { return bOX_LINE_ID; }
        }
        /// <summary>
        /// 货号
        /// </summary>
        public string SKU
        {
            set { sKU = value; }
            get { return sKU; }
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
        /// 计量单位
        /// </summary>
        public string UNIT
        {
            set { uNIT = value; }
            get { return uNIT; }
        }
        /// <summary>
        /// 单价
        /// </summary>
        public double SOLD_PRICE
        {
            set { sOLD_PRICE = value; }
            get { return sOLD_PRICE; }
        }
        /// <summary>
        /// 本次单价折扣
        /// </summary>
        public double DISCOUNT
        {
            set { dISCOUNT = value; }
            get { return dISCOUNT; }
        }
        public string UPC_CODE
        {
            set { uPC_CODE = value; }
            get { return uPC_CODE; }
        }
        #endregion Model

        /// <summary>
        /// CLONE一个复制品
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // Copies all nine values through the property setters into a new instance; since the
            // setters only assign, this equals a field copy. Strings are shared by reference, but
            // being immutable, setting a property on the clone never alters the source. The result
            // is typed Object, so callers cast it back.
            SHIP_BOX_LINEInfo info = new SHIP_BOX_LINEInfo();
            info.WORK_ORDER_ID = this.WORK_ORDER_ID;
            info.BOX_ID = this.BOX_ID;
            info.BOX_LINE_ID = this.BOX_LINE_ID;
            info.SKU = this.SKU;
            info.SOLD_PRICE = this.SOLD_PRICE;
            info.DISCOUNT = this.DISCOUNT;
            info.QUANTITY = this.QUANTITY;
            info.UNIT = this.UNIT;
            info.UPC_CODE = this.UPC_CODE;
            return info;
        }

        /// <summary>
        /// Leaves strings null and the int and double fields 0.
        /// </summary>
        public SHIP_BOX_LINEInfo() { }

        /// <summary>
        /// 带参数的构造函数。
        /// </summary>
        /// <param name="wORK_RDER_ID">销售单内部标识号</param>
        /// <param name="bOX_ID">箱号</param>
        /// <param name="bOX_LINE_ID">箱内行编</param>
        /// <param name="sKU">货号</param>
        /// <param name="qUANTITY">数量</param>
        /// <param name="uNIT">计量单位</param>
        public SHIP_BOX_LINEInfo(int wORK_RDER_ID, string bOX_ID, int bOX_LINE_ID, string sKU, int qUANTITY, string uNIT, string uPC_CODE)
        {
            // SOLD_PRICE and DISCOUNT are not parameters, so a line built here reads 0 for both
            // until set, and a clone of it carries those zeros over.
            this.wORK_ORDER_ID = wORK_RDER_ID;
            this.bOX_ID = bOX_ID;
            this.bOX_LINE_ID = bOX_LINE_ID;
            this.sKU = sKU;
            this.qUANTITY = qUANTITY;
            this.uNIT = uNIT;
            this.uPC_CODE = uPC_CODE;
        }
    }
}
